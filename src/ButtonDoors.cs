using UnityEngine;

/// <summary>
/// Opens the door only when every listed Boton is active.
/// </summary>
public class ButtonDoors : MonoBehaviour
{
    public Boton[] botones;
    public BoxCollider2D door;
    public Animator animator;

    public int cuenta;
    void Update()
    {
        int temp = 0;
        for (int i = 0; i<botones.Length; i++)
        {
            if (botones[i].isActive == true)
            {
                temp++;
                // cuenta is written only when a button is active, so it is never reset to 0 here.
                cuenta = temp;
            }
        }

        // With an empty array, 0 equals 0 and the door opens on the first frame.
        if(temp == botones.Length)
        {
            door.enabled = false;
            animator.SetBool("Si",true);
        }
    }
}
