/*
 * Counts vida down on enemy collisions, hides a heart on this object's CorazonesUI for each hit,
 * and destroys the object once vida reaches zero.
 */
using UnityEngine;

public class vidaPlyr : MonoBehaviour
{
    public int vida = 5;
    public CorazonesUI interfaz;

    // Start is called before the first frame update
    void Start()
    {
        interfaz = GetComponent<CorazonesUI>();
    }

    // Update is called once per frame
    void Update()
    {
        morir();
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.CompareTag("enemigo"))
        {
            vida--;
            interfaz.Apagar();
        }
    }
    private void morir()
    {
        if(vida <= 0)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Enemy triggers hide a heart without lowering vida.
        if (collision.CompareTag("enemigo"))
        {
            interfaz.Apagar();
        }
    }
}
