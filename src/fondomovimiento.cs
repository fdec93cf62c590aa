using UnityEngine;

/// <summary>
/// Scrolls this sprite's texture in X with the player's horizontal speed.
/// </summary>
public class fondomovimiento : MonoBehaviour
{
    [SerializeField]
    private Vector2 velocidad_de_movimiento;

    private Vector2 offset;
    private Material material;
    private Rigidbody2D jugador;
    // Start is called before the first frame update
    void Start()
    {
        material = GetComponent<SpriteRenderer>().material;
        // An object tagged "Player" with a Rigidbody2D must exist at Start.
        jugador = GameObject.FindWithTag("Player").GetComponent<Rigidbody2D>();
    
    }

    // Update is called once per frame
    void Update()
    {
        // Example: speed 9, factor 1, 60 fps gives 9 * 0.1 * 1 / 60 = 0.015 UV per frame.
        offset = new Vector2(jugador.velocity.x * 0.1f * velocidad_de_movimiento.x * Time.deltaTime,0); // 0 = no me muevo en Y;
        material.mainTextureOffset += offset;   
    }
}
