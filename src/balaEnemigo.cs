/*
 * Removes an enemy bullet once no camera renders it or when it enters a Ground- or Player-tagged
 * collider.
 */
using UnityEngine;

public class balaEnemigo : MonoBehaviour
{
    private void OnBecameInvisible() {
        Destroy(gameObject);
    }
    private void OnTriggerEnter2D(Collider2D collision) {
        if(collision.CompareTag("Ground")){
            Destroy(gameObject);
        }
        if(collision.CompareTag("Player")){
            Destroy(gameObject);
        }
    }
}
