/*
 * Watches the player's life each frame, and when it reaches zero hides the thought and pause
 * overlays, enables the event system, and after one second shows the game-over panel and freezes
 * time. The button handlers restart scene escena, respawn at the last checkpoint with full life,
 * or load scene 0, each first resetting timeScale to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    public GameObject gameOver;
    public Movimiento life;
    private bool menuOn;
    public GameObject player;
    public CheckPoint cp;
    public GameObject pensamiento;
    public GameObject pausa;
    public GameObject eventSystem;
    public GameObject CPbutton;
    public int escena;
    void Update()
    {
        // menuOn makes this branch run once per death, so only one TiempoDeEspera is started
        // instead of one per frame.
        if (life.life <= 0 && menuOn == false)
        {
            eventSystem.SetActive(true);
            pensamiento.SetActive(false);
            menuOn = true;
            StartCoroutine(TiempoDeEspera());
            pausa.SetActive(false);
        }
        else if (life.life > 0)
        {
            // Runs every frame while alive, so any revival, such as CheckPoint restoring life,
            // hides the menu, restores the overlays and stops a pending TiempoDeEspera.
            Desactivado();
        }
    }
    public void Reiniciar()
    {
        // Time.timeScale is global and stays at 0 across scene loads, so it must be reset before
        // loading.
        Time.timeScale = 1;
        SceneManager.LoadScene(escena);
    }
    public void CheckPoint()
    {
        
        eventSystem.SetActive(false);
        life.enabled = true;
        Time.timeScale= 1;
        // Raising life above zero makes the next Update call Desactivado, which hides the
        // game-over panel.
        life.life= 100;
        life.horizontal= 0;
        life.Checkpoint = cp.LastCheckpoint;
        player.transform.position= cp.LastCheckpoint;
    }
    public void Salir()
    {
        Time.timeScale= 1;
        SceneManager.LoadScene(0);
    }
    void Desactivado()
    {
        StopAllCoroutines();
        pensamiento.SetActive(true);
        gameOver.SetActive(false);
        menuOn = false;
        pausa.SetActive(true);
        eventSystem.SetActive(false);
    }
    IEnumerator TiempoDeEspera()
    {
        yield return new WaitForSeconds(1);
        gameOver.SetActive(true);
        // The coroutine has already finished its wait, so freezing time here does not stall it.
        Time.timeScale = 0;
    }
}
