/*
 * Loads the scene named by the literal string whenever E is pressed in a frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class CambioScena : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E)==true)
        {
            //llamar al cambio de escena
            SceneManager.LoadScene("numero de escena");
        }
    }
}
