/*
 * Types texto into uitext one character every delay seconds. Pressing E sets the animator's "SI"
 * flag and starts counting cambioDeEcena down, and scene escena loads once it goes below zero.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class textomagico : MonoBehaviour
{
    public TextMeshProUGUI uitext;
    public float timer;
    public float delay = .1f;
    public string texto = "";
    public float cambioDeEcena;
    private int current;
    public Animator animator;
    private bool ChangeScene;
    public int escena;

    // Update is called once per frame
    void Update()
    {
        if (ChangeScene)
        {
            cambioDeEcena -= Time.deltaTime;
        }

        if(Input.GetKeyDown(KeyCode.E))
        {
            animator.SetBool("SI", true);
            ChangeScene = true;
        }

        // This is checked every frame, not only after E, so a starting value below zero loads the
        // scene at once.
        if(cambioDeEcena < 0)
        {
            SceneManager.LoadScene(escena);
        }

        if(current < texto.Length)
        {
            timer -= Time.deltaTime;
            // For example, 20 characters with delay 0.1 take about 2 s after the first timer runs
            // out.
            if (timer < 0)
            {
                uitext.text += texto[current];
                timer = delay;
                current++;
            }
        }
    }
}
