/*
 * Teleports this object to Puerta2's position when E is pressed inside a puerta-tagged trigger,
 * which the trigger callbacks track; CambiarNivel loads a scene by index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pne : MonoBehaviour
{
    public bool pasarNivell;
    public int IndiceNivel;
    public Transform Puerta2;
    public bool puerta;
    public Vector2 salida;
    // Start is called before the first frame update
    void Start()
    {
        // Copied once, so moving Puerta2 later does not change where E sends the object.
        salida = Puerta2.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.E)){
            if(puerta == true){
                transform.position = salida;
            }    
        }
    }

    public void CambiarNivel(int indice){
        SceneManager.LoadScene(indice);
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.CompareTag("puerta"))
        {
            puerta = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision) {
        if (collision.CompareTag("puerta"))
        {
            puerta = false;
        }
    }
}
