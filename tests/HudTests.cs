/*
 * Drives the HUD scripts and reads back text, colours, fill amounts and active flags after set
 * frames: the ammo counter, health bar, hearts, item notice, thought bubbles and deathbox fade.
 * The ammo, health and fade tests take the player, shooting and HUD objects from Level. The others
 * build only the pieces they need under an inactive root.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 9 to 14: the HUD.</summary>
public class HudTests : Host
{
    [Fact]
    public void AmmoTextAndColourFollowTheBulletsLeft()
    {
        var level = new Level();
        TMP_Text text = level.ammo.GetComponent<TMP_Text>();
        // The exact colour values the ammo script is expected to use, compared as given.
        Color yellow = new Color(225, 225, 0), red = new Color(225, 0, 0);
        Engine.Frame();
        Assert.Equal("5/5", text.text);
        Assert.Equal(Color.green, text.color);
        Assert.Equal(Color.green, level.ammo.imagenBala.color);
        // The K frame fires one of the five bullets, and the text shows 4/5 on the frame after.
        Engine.Frame(KeyCode.K);
        Engine.Frame();
        Assert.Equal("4/5", text.text);
        Assert.Equal(Color.green, text.color);
        // Setting balas directly skips firing: 3 left gives yellow and 2 gives red, and going back
        // up to 4 is expected to stay red.
        level.shot.balas = 3;
        Engine.Frame();
        Assert.Equal(yellow, text.color);
        level.shot.balas = 2;
        Engine.Frame();
        Assert.Equal(red, text.color);
        Assert.Equal(red, level.ammo.imagenBala.color);
        level.shot.balas = 4;
        Engine.Frame();
        Assert.Equal(red, text.color);
    }

    [Fact]
    public void HealthBarEasesToLifeAndPicksAColourTier()
    {
        var level = new Level();
        Health health = level.health;
        // The first frame moves the fill one Lerp step of 0.04 from full toward 0.4: 1 + (0.4 - 1)
        // × 0.04 = 0.976. The animator already holds 40 on that frame.
        level.mov.life = 40;
        Engine.Frame();
        Assert.Equal(40, health.animator.GetInteger("vida"));
        Assert.Equal(Mathf.Lerp(1, 0.4f, 0.04f), health.bar.fillAmount, 5);
        Assert.Equal(new Color(225, 255, 0, 225), health.color.color);
        // 300 frames of the same easing bring the fill within 0.001 of 0.4.
        Run(300);
        Assert.Equal(0.4f, health.bar.fillAmount, 3);
        // Life 80 colours colorRC green, while 35 and 0 both give the red tier on color.
        level.mov.life = 80;
        Engine.Frame();
        Assert.Equal(new Color(0, 255, 0, 225), health.colorRC.color);
        level.mov.life = 35;
        Engine.Frame();
        Assert.Equal(new Color(225, 0, 0, 225), health.color.color);
        level.mov.life = 0;
        Engine.Frame();
        Assert.Equal(new Color(225, 0, 0, 225), health.color.color);
    }

    [Fact]
    public void HeartsGoOutOneByOneCloseRanksAndComeBack()
    {
        // Three hearts and three slots share the positions 0, 1 and 2, so the test can watch the
        // last heart slide to x = 0.
        GameObject root = Root(), player = Level.Child("Player", root);
        var hearts = new GameObject[3];
        var slots = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            hearts[i] = Level.Child("Corazon", root);
            hearts[i].transform.position = new Vector3(i, 0, 0);
            slots[i] = Level.Child("Hueco", root).transform;
            slots[i].position = new Vector3(i, 0, 0);
        }
        CorazonesUI ui = player.AddComponent<CorazonesUI>();
        ui.corazones = hearts;
        ui.positions = slots;
        vidaPlyr lives = player.AddComponent<vidaPlyr>();
        Collider2D enemy = Thing("enemigo", root);
        root.SetActive(true);
        Engine.Frame();

        // A collision from an enemy and then a trigger from it each put out one heart, the first
        // and then the second, and vida is expected to read 4 after each.
        Hit(lives, enemy);
        Assert.Equal(4, lives.vida);
        Assert.False(hearts[0].activeSelf);
        Enter(lives, enemy);
        Assert.Equal(4, lives.vida);
        Assert.False(hearts[1].activeSelf);
        // After 100 frames the remaining heart sits at the first slot, x = 0, and Prender turns
        // all three back on.
        Run(100);
        Assert.Equal(0, hearts[2].transform.position.x, 3);
        ui.Prender();
        Assert.All(hearts, heart => Assert.True(heart.activeSelf));
        // Zero lives is expected to destroy the player within one frame.
        lives.vida = 0;
        Engine.Frame();
        Assert.False(player);
    }

    [Fact]
    public void CollectedItemShowsInTheSlidingNotice()
    {
        // The notice needs a RectTransform 100 wide, since the expected slide positions lie
        // between -100 and 0.
        GameObject root = Root(), notice = new GameObject("Logro", typeof(RectTransform));
        notice.transform.SetParent(root.transform);
        ((RectTransform)notice.transform).sizeDelta = new Vector2(100, 20);
        Achievement achievement = notice.AddComponent<Achievement>();
        achievement.icon = Level.Child("Icono", notice).AddComponent<Image>();
        achievement.icon.color = new Color(1, 1, 1, 0);
        achievement.time = 1;
        GameObject player = Level.Child("Player", root);
        player.AddComponent<ItemCollector>().ui = achievement;
        Collider2D item = Thing("Item", root);
        var sprite = new Sprite();
        item.gameObject.AddComponent<SpriteRenderer>().sprite = sprite;
        root.SetActive(true);
        Engine.Frame();

        // Touching the item hides it and copies its sprite to the icon. After 20 frames the notice
        // is near -100 with an opaque icon. After 40 more its enable flag is off and it lies
        // between -50 and 0.
        Enter(player.transform, item);
        Assert.False(item.gameObject.activeSelf);
        Assert.Same(sprite, achievement.icon.sprite);
        Run(20);
        Assert.InRange(notice.transform.localPosition.x, -100, -95);
        Assert.Equal(1, achievement.icon.color.a);
        Run(40);
        Assert.False(achievement.enable);
        Assert.InRange(notice.transform.localPosition.x, -50, 0);
    }

    [Fact]
    public void ThoughtZonesShowTheirLineAndOneTimeZonesGoAway()
    {
        // fondo starts off and is expected to be on only while the player is inside a thought
        // zone.
        GameObject root = Root(), bubble = Level.Child("Pensamiento1", root), fondo = Off("Fondo", root);
        TMP_Text text = bubble.AddComponent<TextMeshProUGUI>();
        bubble.AddComponent<Detector>();
        PensamientosPlayer thoughts = Level.Child("Player", root).AddComponent<PensamientosPlayer>();
        thoughts.fondo = fondo;
        Collider2D inicio = Thing("Inicio", root), tutorial = Thing("texttutorial", root);
        root.SetActive(true);
        Engine.Frame();

        // The Inicio zone shows its line, then clears the text and is destroyed on exit, while the
        // texttutorial zone still exists after exit.
        Enter(thoughts, inicio);
        Assert.True(fondo.activeSelf);
        Assert.StartsWith("''Aun recuerdo", text.text);
        Exit(thoughts, inicio);
        Engine.Frame();
        Assert.False(fondo.activeSelf);
        Assert.Equal("", text.text);
        Assert.False(inicio);
        Enter(thoughts, tutorial);
        Assert.StartsWith("''Ok... Cero nervios", text.text);
        Exit(thoughts, tutorial);
        Engine.Frame();
        Assert.True(tutorial);
    }

    [Fact]
    public void DeathboxFadeFollowsTheDamageWhileAlive()
    {
        var level = new Level();
        GameObject fade = Level.Child("Fundido", level.root);
        Animator animator = fade.AddComponent<Animator>();
        fade.AddComponent<CambiarTransparenciaImagen>();
        // The fade's active flag follows DeathboxDamage each frame, but with life at 0 it stays
        // off.
        level.mov.DeathboxDamage = true;
        Engine.Frame();
        Assert.True(animator.GetBool("active"));
        level.mov.DeathboxDamage = false;
        Engine.Frame();
        Assert.False(animator.GetBool("active"));
        level.mov.life = 0;
        level.mov.DeathboxDamage = true;
        Engine.Frame();
        Assert.False(animator.GetBool("active"));
    }
}
