/*
 * Opens the door, by disabling its collider and setting the animator flag, once every Boton in
 * botones is active; cuenta mirrors the running count for lucesBoton.
 */
using UnityEngine;

public class ButtonDoors : MonoBehaviour
{
    public Boton[] botones;
    public BoxCollider2D door;
    public Animator animator;

    public int cuenta;
    void Update()
    {
        int activos = 0;
        for (int i = 0; i<botones.Length; i++)
        {
            if (botones[i].isActive == true)
            {
                activos++;
                cuenta = activos;
            }
        }

        if(activos == botones.Length)
        {
            door.enabled = false;
            animator.SetBool("Si",true);
        }
    }
}
