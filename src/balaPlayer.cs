/*
 * Removes a player bullet once it leaves view or hits ground, a dummy or an enemy; enemies
 * carrying enemyAlien lose one vida through the trigger path.
 */
using UnityEngine;

public class balaPlayer : MonoBehaviour
{
    private void OnBecameInvisible() {
        Destroy(gameObject);
    }
    private void OnTriggerEnter2D(Collider2D collision) {
        if(collision.CompareTag("Ground")){
            Destroy(gameObject);
        }
        if(collision.CompareTag("enemigo")&& collision.GetComponent<enemyAlien>()){
            collision.GetComponent<enemyAlien>().vida--;
            Destroy(gameObject);
        }
        if(collision.CompareTag("dummy")){
            Destroy(gameObject);
        }
    }
    private void OnCollisionEnter2D(Collision2D collision) {
        // Solid enemy colliders only stop the bullet, with no damage.
        if(collision.collider.CompareTag("enemigo")){
            Destroy(gameObject);
        }
    }
}
