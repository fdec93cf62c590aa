using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spider robot. It pulls toward the player inside Rango with its X speed capped at chargeImpulse,
/// damages the player on contact and dies after enough bullets.
/// </summary>
public class ArañaRobot : MonoBehaviour
{
    public Transform player; // Guarda la posicion del player 
    public Rigidbody2D rgb;
    public float chargeImpulse; //variable declarada en el inspector 
    public float Rango;
    public float movimiento;
    public Movimiento mov; //declare una variable publica del tipo del script Movimiento  jugador
    public Animator animator;
    public int vida;

    public bool canMove = true;
    private bool alive = true;
    private bool facingRight = true;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a "Player"-tagged object at Start; this replaces the inspector values.
        player = GameObject.FindGameObjectWithTag("Player").transform; // Busco la posicion del objeto con tag "Player"
        rgb = GetComponent<Rigidbody2D>(); 
        animator = GetComponent<Animator>();
    }
    // Update is called once per frame
    void Update()
    {
        if(canMove == true){
            flip();
            Vector2 dir = player.position - transform.position; //Vector en funcion de la posicion de ambos objetos
            // Rango is compared to the full 2D distance, so height counts too.
            if(dir.magnitude < Rango){ //magnitude = modulo del vector dir == la magnitud es menor al rango declarado?
                // The force grows with X distance: 4 units away pushes with 4, so it accelerates
                // harder when farther off.
                rgb.AddForce(Vector2.right * dir.x, ForceMode2D.Force); // Añadimos impulso al la posición del otro objeto
                movimiento = rgb.velocity.x;
            }
            Vector2 velocity = rgb.velocity;
            // While canMove is true, the cap applies even outside Rango.
            velocity.x = Mathf.Clamp(velocity.x, -chargeImpulse,chargeImpulse); // mathf = min y max
            rgb.velocity = velocity;
        }
        
        // Death needs vida below zero, so a vida of 3 takes 4 hits.
        if(vida < 0){
            alive = false;
            canMove = false;
            // Releasing rotation lets the body tumble, and the new tag makes tag checks stop
            // matching it.
            rgb.freezeRotation = false;
            gameObject.tag = "Untagged";
            animator.SetBool("muelto", true);
        }
        if (alive == true && canMove == true && rgb.velocity.x != 0){
            animator.SetFloat("mov", 1);
        }else{
            animator.SetFloat("mov",0);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision) {
        // Only a live spider hurts; mov must be set in the inspector. Each contact costs 10 life.
        if(collision.collider.CompareTag("Player") && alive == true){ 
            mov.aplicarGolpe();
            mov.life += -10;
            StartCoroutine(Choque());
            
        }
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if(collision.CompareTag("bala") && alive == true){
            vida--;
            Destroy(collision.gameObject);
        }
    }

    /// <summary>
    /// Stops chasing for one second after a hit. Overlapping hits start more coroutines, and the
    /// first one to finish re-enables movement.
    /// </summary>
    IEnumerator Choque(){
        canMove = false;
        rgb.AddForce(Vector2.right*5,ForceMode2D.Impulse);
        yield return new WaitForSeconds(1);
        canMove = true;
    }

    private void flip(){
        // && binds tighter than ||, so this reads (right and moving left) or (left and moving
        // right).
        if(facingRight == true && rgb.velocity.x < 0f || facingRight == false && rgb.velocity.x > 0f){
            facingRight = !facingRight;
            Vector3 localScale = transform.localScale;
            localScale.x *=-1f;
            transform.localScale = localScale;
        }
    }
}
