/*
 * Chases and shoots at the player only while the player is inside this object's trigger, which the
 * enter and exit callbacks track in inTrigger; disparoAlien.shooting applies its own timer.
 */
using UnityEngine;

public class Enemy1 : MonoBehaviour
{   
    public GameObject Player;
    public CircleCollider2D colider;
    public Rigidbody2D rb2;
    public disparoAlien disparo;

    private bool inTrigger;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player");
        colider = GetComponent<CircleCollider2D>();
        disparo = GetComponent<disparoAlien>();
    }

    // Update is called once per frame
    void Update()
    {
        if(inTrigger == true){
            FollowPlayer();
            this.disparo.shooting();
        }
    }

    public void FollowPlayer(){
        Vector2 toplayer = Player.transform.position - transform.position;
        // Speed is the x gap clamped to ±2: at 5 units away it moves at 2, at 0.5 away at 0.5.
        rb2.velocity = new Vector2(Mathf.Clamp(toplayer.x, -2,2), rb2.velocity.y);
        Vector2 localScale = transform.localScale;
        // Zero velocity leaves the previous facing unchanged.
        if(rb2.velocity.x > 0){
            localScale.x = 1;
        }else if(rb2.velocity.x < 0){
            localScale.x = -1;
        }
        transform.localScale = localScale;
    }
    private void OnTriggerEnter2D(Collider2D collision) {
        if(collision.CompareTag("Player")){
            inTrigger = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision) {
        if(collision.CompareTag("Player")){
            inTrigger = false;
        }
    }
}
