/*
 * Each frame switches the light on while this object's enemyAlien has the player inside its
 * trigger, and off otherwise.
 */
using UnityEngine;

public class activarLuzRobot : MonoBehaviour
{
    public GameObject luz;
    enemyAlien controlador;
    private void Awake() {
        controlador = GetComponent<enemyAlien>();
    }

    // Update is called once per frame
    void Update()
    {
        if(controlador.intrigger == true){
            luz.SetActive(true);
        } else if(controlador.intrigger == false){
            luz.SetActive(false);
        }
    }
}
