/*
 * Shows the player's disparo ammo as balas/municion and colours the text and bullet icon green
 * when full, yellow in between and red at two or fewer.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class MunicionUI : MonoBehaviour
{
    private TextMeshProUGUI uiText;
    private disparo shoot;
    public Image imagenBala;
    
    Color verde = Color.green;
    Color amarillo = new Color(225,225,0);
    Color rojo = new Color(225,0,0);
    private void Awake() {
        uiText = GetComponent<TextMeshProUGUI>();
        shoot =GameObject.FindGameObjectWithTag("Player").GetComponent<disparo>(); 

    }
    
    // Update is called once per frame
    void Update()
    {
        uiText.SetText(string.Format("{0}/{1}", shoot.balas, shoot.municion));

        if(shoot.balas == shoot.municion)
        {
            uiText.color = verde;
            imagenBala.color = verde;
        }else if(shoot.balas > 2 && shoot.balas < shoot.municion -1){
            uiText.color = amarillo;
            imagenBala.color  = amarillo;
        }else if(shoot.balas <= 2){
            uiText.color = rojo;
            imagenBala.color = rojo;
        }
    }
}
