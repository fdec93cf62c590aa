/*
 * Drives the level from standard input. Each line becomes the set of keys held during one frame,
 * Engine.Frame runs that frame, and a one-line report of the player's state is printed after it.
 * Level builds the whole scene under an inactive root and sets every component's fields before
 * switching the root on, so no script wakes before its fields are assigned. The single level
 * object is shared by all frames, and the loop ends when input ends.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays the host's part: one line of standard input is one frame, the names of the keys held in it.
var level = new Level();
string line;
// ReadLine gives null only at the end of input; an empty line still runs a frame, with no keys
// held.
while ((line = Console.ReadLine()) != null)
{
    var held = new List<KeyCode>();
    foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
    {
        // TryParse is case-sensitive here and also accepts numbers, so IsDefined keeps only values
        // KeyCode names: "d" is reported as unknown, while "2" is kept as a defined code.
        if (Enum.TryParse(word, out KeyCode key) && Enum.IsDefined(key)) held.Add(key);
        else Console.WriteLine($"no such key: {word}");
    }
    // The frame runs even when some words were rejected, holding only the keys that parsed; a name
    // given twice counts once, since Frame builds a set.
    Engine.Frame(held.ToArray());
    // The report is taken after the frame's coroutine steps and destroys, so it shows the state
    // the next frame starts from.
    Console.WriteLine(level.Report());
}

/// <summary>
/// One level built as a scene would build it: everything under one inactive root, activated once,
/// with the prefabs under an inactive holder and the fields wired as the inspector would.
/// </summary>
public class Level
{
    /// <summary>
    /// The movement's ground mask is 1 &lt;&lt; 6 = 64, which selects this layer only.
    /// </summary>
    public const int GroundLayer = 6;
    public readonly GameObject root, prefabs, player, eventSystem, thought, pausePanel, gameOverPanel;
    public readonly Movimiento mov;
    public readonly disparo shot;
    public readonly CheckPoint checkPoint;
    public readonly MunicionUI ammo;
    public readonly Health health;
    public readonly MenuPause pause;
    public readonly GameOver gameOver;

    public Level()
    {
        root = Child("Level", null);
        // While the root is inactive no object under it is live, so AddComponent wakes no script;
        // Awake and OnEnable wait for the final SetActive(true), after all fields are set.
        root.SetActive(false);
        prefabs = Child("Prefabs", root);
        // The holder stays inactive after the root turns on, so the bullet template's balaPlayer
        // never wakes or updates; copies made from it go to the scene root and become active
        // there.
        prefabs.SetActive(false);
        GameObject bullet = Child("Bala", prefabs);
        bullet.tag = "bala";
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<BoxCollider2D>();
        bullet.AddComponent<balaPlayer>();

        player = Child("Player", root);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<BoxCollider2D>();
        // Two sources on one object: the movement and the shot share sounds, and only the movement
        // gets steps.
        AudioSource sounds = player.AddComponent<AudioSource>(), steps = player.AddComponent<AudioSource>();
        ParticleSystem particles = Child("Particulas", player).AddComponent<ParticleSystem>();
        GameObject groundCheck = Child("GroundCntrl", player), topCheck = Child("TopCntrl", player);
        // With the player at the origin, this point is at y -0.5, the ground's top edge (centre
        // -1, height 1), so a CajaGround-sized box here touches the ground from the first frame.
        groundCheck.transform.localPosition = new Vector3(0, -0.5f, 0);
        topCheck.transform.localPosition = new Vector3(0, 0.5f, 0);
        GameObject flash = Child("ReloadFlash", player);
        flash.SetActive(false);
        player.AddComponent<controles>();
        mov = player.AddComponent<Movimiento>();
        mov.life = 100;
        mov.queEsSuelo = 1 << GroundLayer;
        mov.GroundCntrl = groundCheck.transform;
        mov.TopCntrl = topCheck.transform;
        mov.CajaGround = new Vector3(0.5f, 0.1f, 0);
        mov.CajaTop = new Vector3(0.5f, 0.1f, 0);
        mov.dashingTime = 0.2f;
        mov.fuerzaGolpe = 100;
        mov.audioSource = sounds;
        mov.caminarSource = steps;
        mov.Dashparticle = particles;
        shot = player.AddComponent<disparo>();
        shot.velocidadDisparo = 10;
        shot.prefabBalas = bullet;
        shot.audioSource = sounds;
        shot.Shotparticle = particles;
        shot.reloadFlash = flash;
        // The same CheckPoint is handed to both the game-over and the pause menus.
        checkPoint = player.AddComponent<CheckPoint>();

        GameObject ground = Child("Ground", root);
        ground.tag = "Ground";
        ground.layer = GroundLayer;
        ground.transform.localPosition = new Vector3(0, -1, 0);
        // A 100 by 1 box centred at y -1 spans x -50 to 50 and y -1.5 to -0.5.
        ground.AddComponent<BoxCollider2D>().size = new Vector2(100, 1);

        GameObject hud = Child("HUD", root), ammoText = Child("Municion", hud), bar = Child("Vida", hud);
        ammoText.AddComponent<TextMeshProUGUI>();
        ammo = ammoText.AddComponent<MunicionUI>();
        ammo.imagenBala = Child("Bala", ammoText).AddComponent<Image>();
        bar.AddComponent<Animator>();
        health = bar.AddComponent<Health>();
        health.bar = bar.AddComponent<Image>();
        health.color = Child("Color", bar).AddComponent<Image>();
        health.colorRC = Child("ColorRC", bar).AddComponent<Image>();
        // GetComponent returns the first Animator on the bar, which is the only one, the one added
        // above.
        health.animator = bar.GetComponent<Animator>();
        health.mov = mov;

        eventSystem = Child("EventSystem", root);
        eventSystem.SetActive(false);
        thought = Child("Pensamiento", root);
        // GameOver comes before the pause menu, so that a pause turns the event system on last.
        GameObject gameOverMenu = Child("GameOver", root), pauseMenu = Child("Pausa", root);
        gameOverPanel = Child("Panel", gameOverMenu);
        gameOverPanel.SetActive(false);
        pausePanel = Child("Panel", pauseMenu);
        pausePanel.SetActive(false);
        gameOver = gameOverMenu.AddComponent<GameOver>();
        gameOver.gameOver = gameOverPanel;
        gameOver.life = mov;
        gameOver.player = player;
        gameOver.cp = checkPoint;
        gameOver.pensamiento = thought;
        gameOver.pausa = pauseMenu;
        gameOver.eventSystem = eventSystem;
        gameOver.CPbutton = Child("CheckPoint", gameOverPanel);
        gameOver.escena = 1;
        pause = pauseMenu.AddComponent<MenuPause>();
        pause.menuDePausa = pausePanel;
        pause.eventSystem = eventSystem;
        pause.ContinuarButton = Child("Continuar", pausePanel);
        pause.player = player;
        pause.cp = checkPoint;
        pause.mov = mov;
        pause.shot = shot;

        // Activation wakes each object's components in the order they were added, then its active
        // children in creation order. So the player's scripts wake before the HUD, game-over and
        // pause scripts, and the inactive holders are skipped.
        root.SetActive(true);
    }

    /// <summary>
    /// The new object starts at the world origin, and SetParent keeps that world position. Its
    /// local position is therefore the parent's offset negated, which is zero here because every
    /// parent stays at the origin during building. A null parent leaves it at the scene root.
    /// </summary>
    public static GameObject Child(string name, GameObject parent)
    {
        var obj = new GameObject(name);
        obj.transform.SetParent(parent?.transform);
        return obj;
    }

    /// <summary>
    /// The cast drops z, and positions print with up to two decimals, as (1.5, -0.2). The ammo
    /// value is the HUD's TextMeshProUGUI text, and the scene index is -1 until a scene is loaded.
    /// </summary>
    public string Report() =>
        $"position {(Vector2)player.transform.position} velocity {mov.rgb.velocity} facing {player.transform.localScale.x} " +
        $"life {mov.life} ammo {ammo.GetComponent<TMP_Text>().text} timeScale {Time.timeScale} scene {SceneManager.GetActiveScene().buildIndex}";
}
