using UnityEngine;

/// <summary>
/// Moves back and forth in X within ±limit of its start, carrying whatever touches it.
/// </summary>
public class MovementPlatform : MonoBehaviour
{
    [Range(0,1)] 
    public float speed;
    public float limit;

    private bool direction; 
    private float posIzq;
    private float posDer;
    
    // Start is called before the first frame update
    void Start()
    {
        posIzq = transform.position.x - limit;
        posDer = transform.position.x + limit;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 dir = direction ? Vector2.right : Vector2.left;
        // Example: speed 0.5 moves 0.02 * 10 * 0.5 = 0.1 units in a frame of 0.02 s.
        transform.Translate(dir * Time.deltaTime * 10 * speed);

        if (direction) 
        {
            // It turns around only after passing the edge, so it can overshoot by up to one step.
            if (transform.position.x > posDer) 
                direction = false;
        }
        else 
        { 
            if (transform.position.x < posIzq)
                direction = true;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Anything that collides becomes a child and moves with the platform; on exit it is
        // returned to the scene root.
        collision.transform.SetParent(transform);
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        collision.transform.SetParent(null);
    }
}
