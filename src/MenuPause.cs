/*
 * Toggles a pause menu with Escape: while menuOn is true each frame shows the menu and event
 * system, disables movement and freezes time; otherwise menuDesactivado hides the menu, restores
 * time and re-enables movement only for a living player. Buttons resume, respawn at the last
 * checkpoint or return to scene 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuPause : MonoBehaviour
{
    public GameObject menuDePausa;
    public GameObject eventSystem;
    public GameObject ContinuarButton;
    public bool menuOn = false;
    public GameObject player;
    public CheckPoint cp;
    public Movimiento mov;
    public disparo shot;


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            menuOn=!menuOn;
        }
        if(menuOn==true)
        {
            eventSystem.SetActive(true);
            menuDePausa.SetActive(true);
            mov.enabled=false;
            Time.timeScale = 0f;
        }
        else if(menuOn==false)
        {
            menuDesactivado();    
            eventSystem.SetActive(false);
        }
    }

    public void Continuar()
    {   
        menuDesactivado();
        // Clearing menuOn keeps the next Update from pausing again.
        menuOn= false;
        Time.timeScale=1f;
    }

    public void Salir()
    {
        StartCoroutine(wait());
    }

    public void CheckPoint()
    {   
        mov.Checkpoint =cp.LastCheckpoint;
        player.transform.position = cp.LastCheckpoint;
        menuOn= false;
        Time.timeScale=1f; 
    }

    void menuDesactivado()
    {
        menuDePausa.SetActive(false);
        Time.timeScale=1f;
        // A dead player stays disabled, as Movimiento left itself.
        mov.enabled=mov.life > 0;
    }
    IEnumerator wait(){
        // Real time is needed because timeScale may be 0 here, where a scaled wait would never
        // finish.
        yield return new WaitForSecondsRealtime(0.1f);
        Time.timeScale=1f;
        SceneManager.LoadScene(0);
    }
}
