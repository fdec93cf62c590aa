/*
 * One-way platform: its box collider is off while the player is below its pivot height, so they
 * can pass through from below, and on otherwise.
 */
using UnityEngine;

public class platformscript : MonoBehaviour
{
    public GameObject player;
    public BoxCollider2D box;

    // Update is called once per frame
    void Update()
    {
        enableBox();
    }

    private void enableBox(){
        if(player.transform.position.y < transform.position.y)
        {
            box.enabled = false;
        }
        else
        {
            box.enabled = true;
        }
    }
}
