using UnityEngine;

/// <summary>
/// Alien that chases and shoots the player while it is inside its trigger. It is destroyed once
/// vida reaches 0 or below.
/// </summary>
public class enemyAlien : MonoBehaviour
{ 
    public Rigidbody2D rb2;
    public BoxCollider2D rango;
    public GameObject player;
    public GameObject balas;
    public Animator animator;
    public GameObject puntoDeDisparo;

    public int vida;
    public float velocidadDisparo;
    public float delay = 0.5f;
    public bool intrigger;
    public float time;
    private int orientacion;

    void Start()
    {
        player = GameObject.FindWithTag("Player");
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
        if(rb2.velocity.x != 0){
            // CeilToInt(-0.5) is 0 and ObjectDirection ignores 0, so a slow leftward drift does
            // not flip the sprite.
            orientacion = Mathf.CeilToInt(rb2.velocity.x); //Redondea 1 o -1 si velocidad > |0| // Caro informacion en variable para llamarlo en cualquier funcion 
            ObjectDirection(orientacion); 
        }

        if (vida <= 0){
            // Destroy takes effect at the end of the frame, so the rest of this Update still runs.
            Destroy(gameObject);
        }
        if(intrigger == true){
            float toplayer = player.transform.position.x-transform.position.x;
            // Chase speed is the X distance clamped to [-1, 1]. For example, 3 units away gives 1
            // and 0.4 away gives 0.4.
            rb2.velocity = new Vector2(Mathf.Clamp(toplayer,-1,1), rb2.velocity.y); // Limitar el rango de resultado en intrigger 
        }
        
        // The timer runs even out of range. shooting resets it to 3 on every expiry, fired or not,
        // so the first shot after contact can take up to 3 seconds.
        time -= Time.deltaTime;
        shooting();
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if(collision.CompareTag("Player")){
            intrigger = true;
            animator.SetFloat("mov",1);
        }
    }
    private void OnTriggerExit2D(Collider2D collision) {
        if(collision.CompareTag("Player")){
            intrigger = false;
            animator.SetFloat("mov",0);
        }
    }

    private void shooting(){
        if(time < 0){ // 0 == delay
            // Nothing is fired while standing still; the sign of the X velocity picks the shot
            // direction.
            if(rb2.velocity.x > 0 && intrigger == true){ // 0 == limite de ejecución
                GameObject bullet = Instantiate(balas,puntoDeDisparo.transform.position, Quaternion.identity);
                bullet.GetComponent<Rigidbody2D>().velocity = rb2.velocity; // Aplica la misma velocidad al arma que el propio objecto 
                bullet.GetComponent<Rigidbody2D>().velocity = new Vector2(velocidadDisparo,0); // Con el else if añade velocidad a la izquierda
            }else if(rb2.velocity.x <0 && intrigger == true){
                GameObject bullet = Instantiate(balas,puntoDeDisparo.transform.position, Quaternion.identity);
                bullet.GetComponent<Rigidbody2D>().velocity = rb2.velocity;
                bullet.GetComponent<Rigidbody2D>().velocity= new Vector2(-velocidadDisparo,0);
            }
            time = 3; // delay
        }
    }

    private void ObjectDirection(float direction){
        Vector2 localScale = transform.localScale;
        // Negative X gives scale 1 and positive X gives -1; zero leaves the scale unchanged.
        if(direction < 0){ //direction toma el valor de vel.x por escenarios; vel.x > 0 == localscale.x = 1 
            localScale.x = 1;
        }else if (direction > 0){
            localScale.x = -1;
        }
        transform.localScale = localScale;
    }
    
    private void OnCollisionEnter2D(Collision2D collision) {
        // A "Deathbox" collider kills at once, whatever vida remains.
        if(collision.collider.CompareTag("Deathbox")){
            vida = 0;
        }
    }    
}
