/*
 * A target that, when a bala-tagged object enters, plays its destroy animation and disables its
 * box collider so it reacts once.
 */
using UnityEngine;

public class dummy : MonoBehaviour
{
    public Animator animator;
    public BoxCollider2D box;
    void Start()
    {
        animator = GetComponent<Animator>();
        box = GetComponent<BoxCollider2D>();
    }
    private void OnTriggerEnter2D(Collider2D collision) {
        if(collision.CompareTag("bala")){
            animator.SetBool("destroy", true);
            box.enabled = false;
        }
    }
}
