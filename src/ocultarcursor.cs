/*
 * Locks the mouse cursor as soon as this object awakens.
 */
using UnityEngine;

public class ocultarcursor : MonoBehaviour
{
    private void Awake() {
        Cursor.lockState = CursorLockMode.Locked;
    }
}
