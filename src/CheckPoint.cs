/*
 * While the player is inside a "puerta" trigger, pressing E refills Movimiento's life to 100 and
 * moves its respawn point to the current position.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    public Movimiento mov;
    public bool checkpoint;
    public Vector2 LastCheckpoint;

    // Start is called before the first frame update
    void Start()
    {
        // Expects Movimiento on the same object; LastCheckpoint starts at the spawn position.
        mov = GetComponent<Movimiento>();
        LastCheckpoint = mov.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        setCheck();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("puerta"))
        {
            checkpoint = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("puerta"))
        {
            checkpoint = false;
        }
    }

    private void setCheck()
    {
        // checkpoint is true only between entering and leaving a "puerta" trigger.
        if (Input.GetKeyDown(KeyCode.E) && checkpoint)
        {
            mov.life = 100;
            mov.Checkpoint = transform.position;
            LastCheckpoint = transform.position;
        }
    }
}
