using UnityEngine;

/// <summary>
/// Pressing E anywhere activates director. Nothing here turns it off again.
/// </summary>
public class AnimController : MonoBehaviour
{
    public GameObject director;
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.E))
        {
            director.SetActive(true);
        }
    }
}
