/*
 * Flickers luz: after a first 0.09 s, it is switched on or off at random every 0.04 s.
 */
using UnityEngine;

public class parpadeoLight : MonoBehaviour
{
    public GameObject luz;
    private float time = .09f;
    public int on;

    private void Update()
    {
        time -= Time.deltaTime;
        if(time < 0)
        {
            // The integer overload excludes its maximum, so on is 0 or 1.
            on = UnityEngine.Random.Range(0, 2);
            if (on == 1)
            {
                luz.SetActive(true);
            }
            else if(on == 0)
            {
                luz.SetActive(false);
            }
            time = 0.04f;
        }
    }
}
