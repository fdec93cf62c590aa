/*
 * Checks the pause menu, game over panel, main menu and a dropdown sample, through the Level scene
 * and direct calls to their button methods. Scene reads the active build index, so each menu call
 * is checked by the scene it loaded. Time.timeScale is read after each step, since pausing and
 * game over stop time and the ways out checked here are expected to restart it.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Jobs 15 to 18: the menus.</summary>
public class MenuTests : Host
{
    static int Scene => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void GameOverShowsAfterASecondAndTheCheckpointRevives()
    {
        var level = new Level();
        Engine.Frame();
        level.player.transform.position = new Vector3(7, 0, 0);
        // Zero life at once brings up the event system and hides the thought and pause objects.
        // The panel waits 50 frames and then stops time.
        level.mov.life = 0;
        Engine.Frame();
        Assert.True(level.eventSystem.activeSelf);
        Assert.False(level.thought.activeSelf);
        Assert.False(level.pause.gameObject.activeSelf);
        Run(49);
        Assert.False(level.gameOverPanel.activeSelf);
        Engine.Frame();
        Assert.True(level.gameOverPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // Escape is expected to do nothing while the game over panel is up.
        Engine.Frame(KeyCode.Escape);
        Assert.False(level.pausePanel.activeSelf);

        // CheckPoint restores life 100, re-enables movement, returns the player to (0, 0, 0) and
        // restarts time. The panel, pause and thought objects follow on the next frame.
        level.gameOver.CheckPoint();
        Assert.Equal(100, level.mov.life);
        Assert.True(level.mov.enabled);
        Assert.Equal(new Vector3(0, 0, 0), level.player.transform.position);
        Assert.Equal(1, Time.timeScale);
        Engine.Frame();
        Assert.False(level.gameOverPanel.activeSelf);
        Assert.True(level.pause.gameObject.activeSelf);
        Assert.True(level.thought.activeSelf);

        // After the checkpoint trigger meets a puerta-tagged collider and the player dies, time is
        // expected to keep running through the 50 frames after the E frame.
        Enter(level.checkPoint, Thing("puerta", level.root));
        level.mov.life = 0;
        Run(10);
        Engine.Frame(KeyCode.E);
        for (int i = 0; i < 50; i++)
        {
            Engine.Frame();
            Assert.Equal(1, Time.timeScale);
        }
        // Reiniciar loads scene 1 and Salir scene 0.
        level.gameOver.Reiniciar();
        Assert.Equal(1, Scene);
        level.gameOver.Salir();
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void EscapePausesAndResumesAndTheMenuButtonsWork()
    {
        var level = new Level();
        Engine.Frame();
        // An Escape frame pauses, and another Escape after a plain frame resumes: movement and the
        // event system go off and on, and time goes to 0 and back to 1.
        Engine.Frame(KeyCode.Escape);
        Assert.True(level.pausePanel.activeSelf);
        Assert.True(level.eventSystem.activeSelf);
        Assert.False(level.mov.enabled);
        Assert.Equal(0, Time.timeScale);
        Engine.Frame();
        Engine.Frame(KeyCode.Escape);
        Assert.False(level.pausePanel.activeSelf);
        Assert.False(level.eventSystem.activeSelf);
        Assert.True(level.mov.enabled);
        Assert.Equal(1, Time.timeScale);

        Engine.Frame();
        Engine.Frame(KeyCode.Escape);
        level.pause.Continuar();
        Assert.False(level.pausePanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Engine.Frame();
        Assert.False(level.pause.menuOn);
        level.player.transform.position = new Vector3(6, 0, 0);
        level.pause.CheckPoint();
        Assert.Equal(new Vector3(0, 0, 0), level.player.transform.position);
        // With game over disabled, zero life still disables movement within two frames.
        level.gameOver.enabled = false;
        level.mov.life = 0;
        Run(2);
        Assert.False(level.mov.enabled);

        Engine.Frame(KeyCode.Escape);
        // Salir from the pause menu leaves the scene at -1 for four frames, loads scene 0 on the
        // fifth, and leaves time running.
        level.pause.Salir();
        Run(4);
        Assert.Equal(-1, Scene);
        Engine.Frame();
        Assert.Equal(0, Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MainMenuLoadsItsScenesAndQuits()
    {
        GameObject root = Root();
        menuinicial menu = Level.Child("Menu", root).AddComponent<menuinicial>();
        menu.opcionesScene = 2;
        menu.credits = 3;
        root.SetActive(true);
        // inicio, opciones, creditos and ReturnMenu load 1, the configured 2 and 3, and 0.
        menu.inicio();
        Assert.Equal(1, Scene);
        menu.opciones();
        Assert.Equal(2, Scene);
        menu.creditos();
        Assert.Equal(3, Scene);
        menu.ReturnMenu();
        Assert.Equal(0, Scene);
        bool quit = false;
        // Salir is checked through Application.quitting; the handler is removed again before the
        // assertion.
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        menu.Salir();
        Application.quitting -= quitting;
        Assert.True(quit);
    }

    [Fact]
    public void DropdownSampleShowsTheValuesOrTheError()
    {
        GameObject root = Root(), panel = Level.Child("Panel", root);
        DropdownSample sample = panel.AddComponent<DropdownSample>();
        TMP_Text text = panel.AddComponent<TextMeshProUGUI>();
        TMP_Dropdown plain = Level.Child("Sin", panel).AddComponent<TMP_Dropdown>();
        TMP_Dropdown withPlaceholder = Level.Child("Con", panel).AddComponent<TMP_Dropdown>();
        Set(sample, "text", text);
        Set(sample, "dropdownWithoutPlaceholder", plain);
        Set(sample, "dropdownWithPlaceholder", withPlaceholder);
        root.SetActive(true);
        // Value -1 on the dropdown with a placeholder gives the error text. With values 2 and 1
        // the text lists them in that order, the one without the placeholder first.
        withPlaceholder.value = -1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", text.text);
        plain.value = 2;
        withPlaceholder.value = 1;
        sample.OnButtonClick();
        Assert.Equal("Selected values:\n2 - 1", text.text);
    }
}
