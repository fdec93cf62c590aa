/*
 * Mirrors the player's DeathboxDamage into this Animator's "active" flag while the player has life
 * left.
 */
using UnityEngine;

public class CambiarTransparenciaImagen : MonoBehaviour
{
    private Animator animator;
    private Movimiento mov;
    void Start()
    {
        animator = GetComponent<Animator>();
        mov = GameObject.FindGameObjectWithTag("Player").GetComponent<Movimiento>();
    }

    void Update()
    {
        // At zero life or less, the flag keeps its last value.
        if (mov.life > 0)
        {
            animator.SetBool("active", mov.DeathboxDamage);
        }
    }
}
