/*
 * Static key bindings, so there is one set for the whole game whatever the instances; Movimiento
 * reads Jump for its jump input.
 */
using UnityEngine;

public class controles : MonoBehaviour
{
    public static KeyCode Left = KeyCode.A;
    public static KeyCode Right = KeyCode.D;
    public static KeyCode Jump = KeyCode.W;
    public static KeyCode Dash = KeyCode.LeftShift;
    public static KeyCode Interactuar = KeyCode.E;
    public static KeyCode Shot = KeyCode.K;
    public static KeyCode Reload = KeyCode.L;
   
}
