/*
 * Runs the ending sequence. Pressing E inside this trigger hides the HUD, arrow and music,
 * disables shooting and sets the player's DeathboxDamage flag. Cameras switch after 0.8 s, and the
 * scene at build index 5 loads after 15 s.
 */
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;
using UnityEngine.SceneManagement;

public class secuenciaFinal : MonoBehaviour
{
    private bool ontrigger;
    public GameObject director;
    public GameObject musica;
    public disparo shot;
    public Movimiento mov;
    public GameObject flecha;
    public GameObject hud;
    public CinemachineVirtualCamera Camera;

    void Update()
    {
        if(ontrigger && Input.GetKeyDown(KeyCode.E))
        {
            mov.DeathboxDamage = true;
            hud.SetActive(false);
            shot.enabled = false;
            flecha.SetActive(false);
            musica.SetActive(false);
            // The new tag takes this object out of any tag-based lookup or CompareTag check.
            gameObject.tag = "Untagged";
            StartCoroutine(cambioCamara());
            StartCoroutine(animFinal());
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            ontrigger = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            ontrigger = false;
        }
    }

    private IEnumerator cambioCamara()
    {
        yield return new WaitForSeconds(0.8f);
        //cambio camara
        Camera.Priority = 8;
        director.SetActive(true);
    }

    private IEnumerator animFinal()
    {
        yield return new WaitForSeconds(15);
        SceneManager.LoadScene(5);
    }
}
