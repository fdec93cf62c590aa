/*
 * When the player enters this trigger, deactivates every door object in puertas at once.
 */
using UnityEngine;

public class chipPuertas : MonoBehaviour
{
    public GameObject[] puertas;
    private void OnTriggerEnter2D(Collider2D collision) {
        if(collision.CompareTag("Player")){
            for (int i = 0; i < puertas.Length; i++)
            {
               puertas[i].SetActive(false);
            }
        }
    }
}
