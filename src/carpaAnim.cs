using UnityEngine;

/// <summary>
/// Sets the "Si" animator flag on E while the player is inside. Nothing here clears it.
/// </summary>
public class carpaAnim : MonoBehaviour
{
    // Start is called before the first frame update
    public Animator animator;
    private bool intrigger;
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.E) && intrigger)
        {
            animator.SetBool("Si", true);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            intrigger = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            intrigger = false;
        }
    }
}
