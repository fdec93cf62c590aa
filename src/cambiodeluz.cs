/*
 * Fires the inspector-set onActive event each time this object becomes enabled.
 */
using UnityEngine;
using UnityEngine.Events;

public class cambiodeluz : MonoBehaviour
{
    public UnityEvent onActive;
    private void OnEnable() {
        onActive.Invoke();
    }
}
