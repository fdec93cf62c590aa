/*
 * Counts time down and, once below zero, shows the black overlay and both texts, re-activating
 * them every later frame.
 */
using UnityEngine;

public class explosionScreen : MonoBehaviour
{
    public GameObject black;
    public GameObject texto;
    public GameObject texto2;
    public float time;
    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        if(time < 0){
            black.SetActive(true);
            texto.SetActive(true);
            texto2.SetActive(true);
        }
    }
}
