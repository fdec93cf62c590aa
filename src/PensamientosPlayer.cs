/*
 * Shows the player's thoughts: entering a trigger tagged texttutorial, Inicio, medio or Final
 * turns on the background and writes a fixed line into the Detector on Pensamiento1; leaving a
 * trigger hides both.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PensamientosPlayer : MonoBehaviour
{
    public Detector detector1;
    public GameObject fondo;
    void Start()
    {     
        detector1=GameObject.Find("Pensamiento1").GetComponent<Detector>();
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if(collision.gameObject.CompareTag("texttutorial")){
            texto("''Ok... Cero nervios, solo vas a salvar al mundo, no hay de que preocuparse''");
        }
        if(collision.gameObject.CompareTag("Inicio")){
            texto("''Aun recuerdo cuando no tenia que ir por ahi disparandole a extraterrestres''");
        }
        if(collision.gameObject.CompareTag("medio")){
            texto("''¿Porque las cosas importantes tienen que estar en lugares asi de peligrosos?''");
        }
        if(collision.gameObject.CompareTag("Final")){
            texto("''Ufff por fin la encontre... meto la tarjeta y me voy, ¿Que podria salir mal?''");
        }
    }

    private void OnTriggerExit2D(Collider2D collision) 
    {
        // This runs on every trigger exit, tagged or not, so leaving any trigger clears a showing
        // thought.
        fondo.SetActive(false);
        detector1.UpdateText("");
        // Inicio, medio and Final triggers are destroyed on exit so each shows once; texttutorial
        // stays and can show again.
        if(collision.gameObject.CompareTag("Inicio")){
        Destroy(collision.gameObject);
        }
        if(collision.gameObject.CompareTag("medio")){
        Destroy(collision.gameObject);
        }
        if(collision.gameObject.CompareTag("Final")){
        Destroy(collision.gameObject);
        }
    }

    void texto(string text){
        fondo.SetActive(true);
        detector1.UpdateText(text);
    }
}
