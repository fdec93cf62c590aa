/*
 * Each frame, copies Movimiento.life into health, passes it to the animator as "vida", eases the
 * fill bar toward health over maxHealth, and tints two images by health band.
 */
using UnityEngine;
using UnityEngine.UI;


public class Health : MonoBehaviour
{
    public Image bar;
    [Range(0, 100)]
    public int health;
    public Image color;
    public Image colorRC;
    public float speed = 2f;
    public Animator animator;
    [Range(0, 100)]
    public int maxHealth = 100;
    public Movimiento mov;

    // Update is called once per frame
    void Update()
    {
        health = mov.life;
        animator.SetInteger("vida", health);
        // The cast avoids integer division: health 40 over maxHealth 100 gives a target of 0.4,
        // not 0.
        float fillHealth = (float)health / maxHealth;
        bar.fillAmount = Mathf.Lerp(bar.fillAmount, fillHealth, Time.deltaTime * speed);

        // The bands are 76 and up, 36 to 75, and 1 to 35; at 0 or below no case matches, so the
        // colors stay as they were.
        switch (health)
        {
            case > 35 and <= 75:
                color.color = new Color(225, 255, 0, 225);
                colorRC.color = new Color(225, 255, 0, 225);
                break;
            case > 75:
                color.color = new Color(0, 255, 0, 225);
                colorRC.color = new Color(0, 255, 0, 225);
                break;
            case <= 35 and > 0:
                color.color = new Color(225, 0, 0, 225);
                colorRC.color = new Color(225, 0, 0, 225);
                break;
        }
    }

}
