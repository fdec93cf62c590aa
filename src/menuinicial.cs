/*
 * Main menu button handlers: start loads scene 1, options and credits load inspector-set indices,
 * Salir quits and ReturnMenu loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menuinicial : MonoBehaviour
{

    public int credits;
    public int opcionesScene;

    public void inicio(){
        SceneManager.LoadScene(1);
    }

    public void opciones(){
        SceneManager.LoadScene(opcionesScene);
    }

    public void creditos(){
        SceneManager.LoadScene(credits);
    }

    public void Salir(){
        Application.Quit();
    }

    public void ReturnMenu(){
        SceneManager.LoadScene(0);
    }
}
