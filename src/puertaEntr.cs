/*
 * Moves player to Puerta2's position when E is pressed while a collider tagged "Player" is inside
 * this trigger.
 */
using UnityEngine;

public class puertaEntr : MonoBehaviour
{
    public GameObject player;
    public Transform Puerta2;
    public bool puerta;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        door();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // puerta marks the player as inside; leaving clears it, so E does nothing elsewhere.
        if (collision.CompareTag("Player"))
        {
            puerta = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            puerta = false;
        }
    }

    private void door()
    {
        if (Input.GetKeyDown(KeyCode.E) && puerta)
        {
            player.transform.position = Puerta2.transform.position;
        }
    }
}
