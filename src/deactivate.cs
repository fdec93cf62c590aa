using UnityEngine;

public class deactivate : MonoBehaviour
{
    public float time;
    // Update is called once per frame
    void Update()
    {
        // time is never restored, so re-enabling this object turns it off again almost at once.
        time -= Time.deltaTime;
        if(time < 0){
            gameObject.SetActive(false);
        }
    }
}
