/*
 * Shows the pressE prompt while this object is inside a "puerta" trigger and hides it on E or on
 * leaving. Each frame it also sets the prompt's x scale to ±0.5 to follow the player's horizontal
 * input.
 */
using UnityEngine;

public class preesE : MonoBehaviour
{
    public GameObject pressE;
    public Movimiento mov;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("puerta"))
        {
            pressE.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("puerta"))
        {
            pressE.SetActive(false);
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            pressE.SetActive(false);
        }

        Vector2 movimiento = pressE.transform.localScale;
        // Zero input keeps the previous scale sign.
        if (mov.horizontal < 0f)
        {
            movimiento.x = -.5f;
        }
        else if (mov.horizontal > 0f)
        {
            movimiento.x = .5f;
        }

        pressE.transform.localScale = movimiento;
    }
}
