using UnityEngine;

/// <summary>
/// Exposes its SpriteRenderer so that zonasOcultas can fade it.
/// </summary>
public class zonaOscura : MonoBehaviour
{
    public SpriteRenderer render;
    public float time;

    private void Awake()
    {
        render = GetComponent<SpriteRenderer>();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
