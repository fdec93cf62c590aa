/*
 * Wraps a TMP text on the same object so other scripts can replace what it shows.
 */
using UnityEngine;
using TMPro;

public class Detector : MonoBehaviour
{
    
    public TMP_Text detector;
    private void Awake() {
        detector=GetComponent<TMP_Text>();
    }

    public void UpdateText(string showText){
        detector.text = showText;
    }
}
