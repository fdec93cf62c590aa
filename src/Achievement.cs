/*
 * Slides a notification panel left by its own width when Collect is called and slides it back home
 * once the time countdown ends; Start must have cached the home x and width first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Achievement : MonoBehaviour 
{
    public Image icon;                 
    public float time = 5;       
    public float speed = 5; 
    public bool enable = false;

    private RectTransform rectTransform;   
    private float width;   
    private float horizontal;
    private float delay;

    void Start()
    {
        rectTransform = GetComponent<RectTransform>();                
        horizontal = rectTransform.localPosition.x;
        width = rectTransform.rect.width;
    }

    void Update() 
    { 
        Vector2 position = rectTransform.localPosition;
        // Each frame it moves deltaTime*10 of the remaining gap, so a 0.02 s frame covers 0.2 of
        // the distance and the panel eases toward its target.
        position.x = Mathf.Lerp(position.x, enable ? horizontal - width : horizontal, Time.deltaTime * 10);
        rectTransform.localPosition = position;

        if (enable && rectTransform.localPosition.x < horizontal)
        {
            icon.color = Color.white;
        }

        if(enable)
        {
            delay -=Time.deltaTime;
            if(delay < 0)
            {
                enable = false;
            }
        }
    }

    public void Collect(Sprite sprite)
    {
        delay = time;
        enable = true;
        icon.sprite =sprite;
    }
}
