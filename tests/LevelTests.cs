/*
 * Covers the level scripts: buttons and doors, teleport doors, scene changes, the final sequence,
 * end screens, platforms, scenery effects and the simple movement controller. Each test builds its
 * objects in code or uses Level, then feeds keys, contacts and frames. It checks transforms,
 * animator flags, active states and the active scene's build index. Where a load is delayed, a
 * test asserts -1 one frame before the expected index to pin the frame on which it happens.
 */
using System.Linq;
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Jobs 23 to 29: the level's pieces and the simple controller.</summary>
public class LevelTests : Host
{
    [Fact]
    public void ButtonsLightUpAndOpenTheDoorWhenAllAreOn()
    {
        GameObject root = Root(), doorObject = Level.Child("Puerta", root);
        Collider2D player = Thing("Player", root);
        var buttons = new Boton[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject button = Level.Child("Boton", root);
            button.AddComponent<Animator>();
            buttons[i] = button.AddComponent<Boton>();
            buttons[i].luz = Off("Luz", button);
        }
        ButtonDoors doors = doorObject.AddComponent<ButtonDoors>();
        doors.botones = buttons;
        doors.door = doorObject.AddComponent<BoxCollider2D>();
        doors.animator = doorObject.AddComponent<Animator>();
        lucesBoton lights = doorObject.AddComponent<lucesBoton>();
        lights.buttons = doors;
        // Three state objects show how many buttons are pressed: only the first is on at start,
        // the second after one button, the third after both.
        lights.listaDeEstados = new[] { Off("Estado0", root), Off("Estado1", root), Off("Estado2", root) };
        chipPuertas chip = Level.Child("Chip", root).AddComponent<chipPuertas>();
        chip.puertas = new[] { Level.Child("Reja", root), Level.Child("Reja", root) };
        root.SetActive(true);
        Engine.Frame();
        Assert.Equal(new[] { true, false, false }, lights.listaDeEstados.Select(light => light.activeSelf));

        // One pressed button lights its own light and sets its active flag, but the door collider
        // stays on. After both are pressed it is disabled and the door animator's Si is set.
        Enter(buttons[0], player);
        Engine.Frame();
        Assert.True(buttons[0].luz.activeSelf);
        Assert.True(buttons[0].GetComponent<Animator>().GetBool("active"));
        Assert.Equal(new[] { false, true, false }, lights.listaDeEstados.Select(light => light.activeSelf));
        Assert.True(doors.door.enabled);
        Enter(buttons[1], player);
        Engine.Frame();
        Assert.False(doors.door.enabled);
        Assert.True(doors.animator.GetBool("Si"));
        Assert.True(lights.listaDeEstados[2].activeSelf);

        // The chip hides every gate it lists as soon as the player touches it, with no frame run.
        Enter(chip, player);
        Assert.All(chip.puertas, door => Assert.False(door.activeSelf));
    }

    [Fact]
    public void DoorsTeleportOnEAndThePromptFollowsTheDirection()
    {
        var level = new Level();
        GameObject exit = Level.Child("Puerta2", level.root), traveller = Level.Child("Viajero", level.root);
        exit.transform.position = new Vector3(8, 2, 0);
        Collider2D door = Thing("puerta", level.root);
        puertaEntr entrance = door.gameObject.AddComponent<puertaEntr>();
        entrance.player = level.player;
        entrance.Puerta2 = exit.transform;
        pne pne = traveller.AddComponent<pne>();
        pne.Puerta2 = exit.transform;
        preesE prompt = level.player.AddComponent<preesE>();
        prompt.pressE = Off("PresionaE", level.player);
        prompt.mov = level.mov;
        Engine.Frame();
        // Moving the exit after the first frame sets the two scripts apart: the player is expected
        // at the new place (9, 9), the traveller at the old one (8, 2).
        exit.transform.position = new Vector3(9, 9, 0);

        Enter(prompt, door);
        Assert.True(prompt.pressE.activeSelf);
        // The prompt's x scale follows the last direction key: -0.5 for A and 0.5 for D.
        Engine.Frame(KeyCode.A);
        Assert.Equal(-0.5f, prompt.pressE.transform.localScale.x);
        Engine.Frame(KeyCode.D);
        Assert.Equal(0.5f, prompt.pressE.transform.localScale.x);
        Enter(entrance, level.player.GetComponent<Collider2D>());
        Enter(pne, door);
        // One E frame, with both entrances touched, hides the prompt and moves both objects.
        Engine.Frame(KeyCode.E);
        Assert.False(prompt.pressE.activeSelf);
        Assert.Equal(new Vector3(9, 9, 0), level.player.transform.position);
        Assert.Equal(new Vector3(8, 2, 0), traveller.transform.position);
        // CambiarNivel is expected to load the given build index at once, with no frame run.
        pne.CambiarNivel(4);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void LevelChangesLoadTheirScenes()
    {
        GameObject root = Root();
        Collider2D player = Thing("Player", root);
        levelchange change = Level.Child("Salida", root).AddComponent<levelchange>();
        change.nivel = 2;
        RepetirNivel repeat = Level.Child("Repetir", root).AddComponent<RepetirNivel>();
        Level.Child("Cambio", root).AddComponent<CambioScena>();
        root.SetActive(true);
        Engine.Frame();
        // levelchange loads its nivel on a collision, RepetirNivel loads index 1 on a trigger, and
        // CambioScena loads by the name asserted here on an E frame.
        Hit(change, player);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Enter(repeat, player);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Engine.Frame(KeyCode.E);
        Assert.Equal("numero de escena", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FinalSequenceHidesTheHudSwitchesCameraAndLoadsSceneFive()
    {
        var level = new Level();
        GameObject end = Level.Child("Final", level.root);
        // The Finish tag marks the end trigger; once the sequence starts the tag is expected to be
        // cleared.
        end.tag = "Finish";
        secuenciaFinal final = end.AddComponent<secuenciaFinal>();
        final.director = Off("Director", level.root);
        final.musica = Level.Child("Musica", level.root);
        final.flecha = Level.Child("Flecha", level.root);
        final.hud = Level.Child("HUD", level.root);
        final.shot = level.shot;
        final.mov = level.mov;
        final.Camera = Level.Child("Camara", level.root).AddComponent<CinemachineVirtualCamera>();
        final.Camera.Priority = 10;
        Engine.Frame();
        // An E frame before the player enters leaves the HUD on.
        Engine.Frame(KeyCode.E);
        Assert.True(final.hud.activeSelf);
        Enter(final, level.player.GetComponent<Collider2D>());
        // By the end of the E frame the sequence has run its first step: damage flag set, HUD,
        // arrow and music hidden, and shooting disabled.
        Engine.Frame(KeyCode.A);
        Engine.Frame(KeyCode.E);
        Assert.True(level.mov.DeathboxDamage);
        Assert.False(final.hud.activeSelf || final.flecha.activeSelf || final.musica.activeSelf);
        Assert.False(level.shot.enabled);
        Assert.Equal("Untagged", end.tag);
        // On the 40th frame after that, the camera priority drops from 10 to 8 and the director
        // comes on; on the 710th frame after that, scene 5 loads.
        Run(39);
        Assert.Equal(10, final.Camera.Priority);
        Engine.Frame();
        Assert.Equal(8, final.Camera.Priority);
        Assert.True(final.director.activeSelf);
        Run(709);
        Assert.Equal(-1, SceneManager.GetActiveScene().buildIndex);
        Engine.Frame();
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void EndScreensTypeTheTextAndWaitForE()
    {
        GameObject root = Root(), screen = Level.Child("Pantalla", root);
        Collider2D player = Thing("Player", root);
        explosionScreen explosion = screen.AddComponent<explosionScreen>();
        explosion.black = Off("Negro", root);
        explosion.texto = Off("Texto", root);
        explosion.texto2 = Off("Texto2", root);
        // explosion.time and cambioDeEcena are both 0.1; the frame counts below are set against
        // these delays.
        explosion.time = 0.1f;
        textomagico typing = screen.AddComponent<textomagico>();
        typing.uitext = Level.Child("Letras", root).AddComponent<TextMeshProUGUI>();
        typing.animator = screen.AddComponent<Animator>();
        typing.texto = "Hola";
        typing.cambioDeEcena = 0.1f;
        typing.escena = 6;
        AnimController anim = screen.AddComponent<AnimController>();
        anim.director = Off("Director", root);
        GameObject tent = Level.Child("Carpa", root);
        Animator tentAnimator = tent.AddComponent<Animator>();
        carpaAnim carpa = tent.AddComponent<carpaAnim>();
        root.SetActive(true);
        Engine.Frame();
        // The first frame already shows one letter of Hola. Black and both texts come on within
        // five more frames, and the whole word within 20 more.
        Assert.Equal("H", typing.uitext.text);
        Assert.False(explosion.black.activeSelf);
        Run(5);
        Assert.True(explosion.black.activeSelf && explosion.texto.activeSelf && explosion.texto2.activeSelf);
        Run(20);
        Assert.Equal("Hola", typing.uitext.text);

        // E starts the director and the typing animator's SI, but not the tent, which waits for
        // the player to enter it.
        Engine.Frame(KeyCode.E);
        Assert.True(anim.director.activeSelf);
        Assert.True(typing.animator.GetBool("SI"));
        Assert.False(tentAnimator.GetBool("Si"));
        Enter(carpa, player);
        // Ten paused frames and four running ones leave the scene unloaded. E in the tent then
        // sets its Si, and the frame after loads scene 6.
        RunPaused(10);
        Run(4);
        Assert.Equal(-1, SceneManager.GetActiveScene().buildIndex);
        Engine.Frame(KeyCode.E);
        Assert.True(tentAnimator.GetBool("Si"));
        Engine.Frame();
        Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void PlatformsMoveWithinTheirLimitCarryRidersAndOneWayBoxesFollowThePlayer()
    {
        GameObject root = Root(), platform = Level.Child("Plataforma", root), oneWay = Level.Child("UnSentido", root);
        MovementPlatform moving = platform.AddComponent<MovementPlatform>();
        // The expected positions move 0.1 per frame: -0.1 after the setup frames and -1.1 after
        // ten more. The platform then comes back to -1 once it has passed limit 1.
        moving.speed = 0.5f;
        moving.limit = 1;
        Collider2D rider = Thing("Caja", root, 0, 1);
        GameObject player = Level.Child("Player", root);
        platformscript script = oneWay.AddComponent<platformscript>();
        script.player = player;
        script.box = oneWay.AddComponent<BoxCollider2D>();
        root.SetActive(true);
        Engine.Frame();
        RunPaused(1);
        Assert.Equal(-0.1f, platform.transform.position.x, 4);

        // The collision parents the rider to the platform, keeping its local offset of 0.1, so
        // with the platform at -1.1 the rider is at -1.
        Hit(moving, rider);
        Assert.Same(platform.transform, rider.transform.parent);
        Run(10);
        Assert.Equal(-1.1f, platform.transform.position.x, 4);
        Assert.Equal(-1f, rider.transform.position.x, 4);
        Engine.Frame();
        Assert.Equal(-1f, platform.transform.position.x, 4);
        // After the exit message the rider is unparented and is expected at -0.9 a frame later.
        moving.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(rider));
        Assert.Null(rider.transform.parent);
        Engine.Frame();
        Assert.Equal(-0.9f, rider.transform.position.x, 4);

        // With the player below it the one-way box's collider is off; with the player level with
        // it, the collider is on again.
        player.transform.position = new Vector3(0, -1, 0);
        Engine.Frame();
        Assert.False(script.box.enabled);
        player.transform.position = new Vector3(0, 0, 0);
        Engine.Frame();
        Assert.True(script.box.enabled);
    }

    [Fact]
    public void SceneryScrollsFlickersFadesAndSwitchesItselfOff()
    {
        GameObject root = Root(), background = Level.Child("Fondo", root), lamp = Level.Child("Lampara", root);
        Collider2D player = Thing("Player", root);
        // The expected texture offset after one frame is 9 × 0.1 × 0.02 = 0.018, built from this x
        // speed of 9.
        player.gameObject.AddComponent<Rigidbody2D>().velocity = new Vector2(9, 0);
        Material material = background.AddComponent<SpriteRenderer>().material;
        fondomovimiento scroll = background.AddComponent<fondomovimiento>();
        Set(scroll, "velocidad_de_movimiento", new Vector2(1, 0));
        parpadeoLight flicker = lamp.AddComponent<parpadeoLight>();
        flicker.luz = Level.Child("Luz", lamp);
        GameObject dark = Level.Child("Oscuro", root);
        SpriteRenderer shade = dark.AddComponent<SpriteRenderer>();
        zonasOcultas zone = Level.Child("Zona", root).AddComponent<zonasOcultas>();
        zone.BackLVL = new[] { dark };
        zone.oscuro = new[] { dark.AddComponent<zonaOscura>() };
        GameObject sign = Level.Child("Cartel", root);
        cambiodeluz onActive = sign.AddComponent<cambiodeluz>();
        int fired = 0;
        // Counting listener calls shows onActive firing on each enable: once at activation, once
        // on reactivation and once on the component toggle, three in all.
        onActive.onActive.AddListener(() => fired++);
        deactivate timer = sign.AddComponent<deactivate>();
        // With time 0.1 the sign stays on through ten paused frames and is off within four running
        // ones.
        timer.time = 0.1f;
        Level.Child("Cursor", root).AddComponent<ocultarcursor>();
        root.SetActive(true);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Equal(1, fired);
        Engine.Frame();
        Assert.Equal(9 * 0.1f * 0.02f, material.mainTextureOffset.x, 5);
        Assert.Equal(1, shade.color.a);

        // Entering the hidden zone starts fading its dark layer, from alpha 1 to 0.98 after one
        // frame.
        Enter(zone, player);
        Engine.Frame();
        Assert.Equal(0.98f, shade.color.a, 4);
        RunPaused(10);
        Assert.True(sign.activeSelf);
        Run(4);
        Assert.False(sign.activeSelf);
        sign.SetActive(true);
        onActive.enabled = false;
        onActive.enabled = true;
        Assert.Equal(3, fired);

        int changes = 0;
        bool was = flicker.luz.activeSelf;
        // Rather than an exact sequence, the test bounds the flicker's on/off changes over 200
        // frames to between 10 and 90.
        for (int i = 0; i < 200; i++, was = flicker.luz.activeSelf)
        {
            Engine.Frame();
            if (flicker.luz.activeSelf != was) changes++;
        }
        Assert.InRange(changes, 10, 90);
    }

    [Fact]
    public void SimpleControllerRunsJumpsFromTheGroundAndFlips()
    {
        GameObject root = Root(), hero = Level.Child("Heroe", root), feet = Level.Child("Pies", hero);
        feet.transform.localPosition = new Vector3(0, -0.5f, 0);
        // The ground is on layer 3, the only layer in the mask set below, and sits one unit under
        // the hero, below the feet at -0.5.
        Thing("Suelo", root, 0, -1).gameObject.layer = 3;
        Rigidbody2D rb = hero.AddComponent<Rigidbody2D>();
        movement controller = hero.AddComponent<movement>();
        // rb2d, groundCheck and groundLayer are private serialized fields, so they are set by
        // reflection as the inspector would set them.
        Set(controller, "rb2d", rb);
        Set(controller, "groundCheck", feet.transform);
        Set(controller, "groundLayer", (LayerMask)(1 << 3));
        root.SetActive(true);
        // Two D frames give a run speed of 9, Space on the ground gives a jump speed of 32, and A
        // gives -9 and flips the x scale to -1.
        Run(2, KeyCode.D);
        Assert.Equal(new Vector2(9, 0), rb.velocity);
        Engine.Frame(KeyCode.Space);
        Assert.Equal(32, rb.velocity.y);
        Run(2, KeyCode.A);
        Assert.Equal(-9, rb.velocity.x);
        Assert.Equal(-1, hero.transform.localScale.x);

        // Lifted to y = 5 and stopped, the hero has no ground under its feet, so Space is expected
        // to leave the y speed at 0.
        hero.transform.position = new Vector3(0, 5, 0);
        rb.velocity = new Vector2(0, 0);
        Engine.Frame();
        Engine.Frame(KeyCode.Space);
        Assert.Equal(0, rb.velocity.y);
    }
}
