/*
 * Spawns a bullet each time time seconds of shooting calls have accumulated; Update never calls
 * it, Enemy1 does.
 */
using UnityEngine;

public class disparoAlien : MonoBehaviour
{   
    public GameObject bala;
    public Rigidbody2D rb2;
    public float velocidadDisparo;
    public float time;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        rb2 = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void shooting(){
    timer += Time.deltaTime;
    if(timer >= time){
        timer = 0;
        GameObject copia = Instantiate(bala, transform.position, Quaternion.identity);
        // Bullets travel at +velocidadDisparo on x whichever way the shooter faces.
        copia.GetComponent<Rigidbody2D>().velocity = new Vector2(velocidadDisparo,0);
    }
    }
    private void OnTriggerEnter2D(Collider2D collision) {
        if(collision.CompareTag("Player")){
        }
    }
}
