/*
 * Latches a button as active when the player enters its trigger, starting its animation and
 * turning on its light; it never resets itself.
 */
using UnityEngine;

public class Boton : MonoBehaviour
{
    public bool isActive;
    private Animator animator;
    public GameObject luz;
    private void OnTriggerEnter2D(Collider2D collision) {
        if(collision.CompareTag("Player")){
            isActive = true;
            animator = GetComponent<Animator>();
            animator.SetBool("active",true);
            luz.SetActive(true);
        }
    }
}
