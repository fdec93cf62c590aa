/*
 * Loads the scene at build index 1 when an object tagged "Player" enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RepetirNivel : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            SceneManager.LoadScene(1);
        }
    }
}
