/*
 * On touching an Item-tagged object, shows its sprite in the Achievement panel and deactivates the
 * item.
 */
using UnityEngine;

public class ItemCollector : MonoBehaviour
{
    public Achievement ui;

    private void OnTriggerEnter2D(Collider2D collision) {
        if(collision.gameObject.CompareTag("Item")){
            Sprite sp = collision.GetComponent<SpriteRenderer>().sprite;
            ui.Collect(sp);
            collision.gameObject.SetActive(false);
        }
    }
}
