/*
 * Destroys this object once no camera renders it any more.
 */
using UnityEngine;

public class desapear : MonoBehaviour
{
    private void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
