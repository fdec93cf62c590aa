/*
 * Loads the build-index scene nivel when the player collides with this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelchange : MonoBehaviour
{
    public int nivel;
    private void OnCollisionEnter2D(Collision2D collision) {
        if(collision.collider.CompareTag("Player")){
            SceneManager.LoadScene(nivel);
        }
    }
}
