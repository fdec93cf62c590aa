/*
 * Fades each zonaOscura sprite's alpha toward 0 once the player has entered this trigger, and
 * toward 1 before that; nothing in this class sets intrigger back to false.
 */
using UnityEngine;

public class zonasOcultas : MonoBehaviour
{
    public GameObject[] BackLVL;
    public zonaOscura[] oscuro;
    public bool intrigger;

    private void Update()
    {
        // oscuro needs at least as many entries as BackLVL, whose length alone sets the loop
        // count.
        for (int i = 0; i < BackLVL.Length; i++)
        {
            Color color = oscuro[i].render.color;
            // Lerping by deltaTime moves alpha a small share of the remaining gap each frame,
            // about 1/60 at 60 fps.
            color.a = Mathf.Lerp(color.a, intrigger ? 0 : 1, Time.deltaTime);
            oscuro[i].render.color = color;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            for (int i = 0; i < BackLVL.Length; i++)
            {
                intrigger = true;
            }
        }
    }
}
