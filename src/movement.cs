using UnityEngine;

/// <summary>
/// Handles horizontal running, jumping only from the ground, and sprite flipping for a Rigidbody2D
/// character.
/// </summary>
public class movement : MonoBehaviour
{   
    private float horizontal;
    private float speed = 9f;
    private float jumpingPower = 32f;
    private bool facingRight = true;

    [SerializeField] private Rigidbody2D rb2d;
    [SerializeField] private Transform groundCheck;
    [SerializeField] private LayerMask groundLayer;

    private void Update() { // los movimentos no dependen de fisicas sino de input de usuario
        horizontal=Input.GetAxisRaw("Horizontal"); // lee el movimiento del eje X, siendo 0 parado 1 para la derecha y -1 para la izquierda
        
        if(Input.GetButtonDown("Jump")&&IsGrounded()){
            rb2d.velocity= new Vector2(rb2d.velocity.x,jumpingPower); // .velocity = aplica una fuerza de movimiento constante durante el frame en X e Y a un objeto, aquí al rigidbody
            // new Vector (EjeX,EjeY) == rb2d.velocity("EjeX que no vamos a cambiar en este movimiento, jumpingPower en EjeY")
        }

        // Releasing the jump while still rising halves the remaining rise.
        if(Input.GetButtonUp("Jump")&&rb2d.velocity.y > 0f){
            rb2d.velocity = new Vector2(rb2d.velocity.x, rb2d.velocity.y * 0.5f);
        }

        Flip();
    }
    private void FixedUpdate()
    {
        // X velocity is replaced on every physics step, so outside horizontal pushes do not last.
        // Y is kept, so gravity and jumps still apply.
        rb2d.velocity= new Vector2(horizontal*speed,rb2d.velocity.y);
    }

    private bool IsGrounded(){
        // The character counts as grounded if any collider on groundLayer is within 0.2 units of
        // groundCheck.
        return Physics2D.OverlapCircle(groundCheck.position,0.2f,groundLayer); // Vector2 origen + float radio del circulo + tomar ese óbjeto
    }

    private void Flip(){
        // Facing flips only when the input sign opposes it. Zero input keeps the current facing.
        if((facingRight && horizontal <0f)||(!facingRight && horizontal > 0f)){
            facingRight = !facingRight;
            Vector3 localScale = transform.localScale;
            // Negating the X scale mirrors all child objects too.
            localScale.x *= -1f;
            transform.localScale=localScale;
        }
    }
}
