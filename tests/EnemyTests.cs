/*
 * Builds enemies, bullets and the player in code, under an inactive root or a Level, then drives
 * them with contact messages and frames. It checks velocities, tags, animator parameters, spawned
 * clones and destroyed objects. Alien wires one alien together with the prefabs its scripts spawn,
 * so the alien tests share one setup. Each test activates its root only after wiring, so every
 * component starts with its fields already set.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 19 to 22: enemies and bullets.</summary>
public class EnemyTests : Host
{
    /// <summary>An alien as a scene holds it, with its bullet, particle and armor prefabs.</summary>
    static enemyAlien Alien(GameObject root, GameObject prefabs, float x)
    {
        // The shooting point sits half a unit left of the alien, so an alien at x = 3 is expected
        // to fire from 3 - 0.5 = 2.5.
        GameObject alien = Level.Child("Alien", root), bullet = Level.Child("BalaAlien", prefabs), point = Level.Child("Punto", alien);
        alien.tag = "enemigo";
        alien.transform.position = new Vector3(x, 0, 0);
        point.transform.localPosition = new Vector3(-0.5f, 0, 0);
        // The bullet and armor prefabs get a Rigidbody2D because the tests read the velocity of
        // their clones.
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<balaEnemigo>();
        GameObject armor = Level.Child("Armor", prefabs);
        armor.AddComponent<Rigidbody2D>();
        alien.AddComponent<Animator>();
        enemyAlien enemy = alien.AddComponent<enemyAlien>();
        enemy.rb2 = alien.AddComponent<Rigidbody2D>();
        enemy.rango = alien.AddComponent<BoxCollider2D>();
        enemy.balas = bullet;
        enemy.puntoDeDisparo = point;
        // Two lives, so the bullet test expects one player bullet on the range collider to leave
        // 1.
        enemy.vida = 2;
        enemy.velocidadDisparo = 5;
        AlienDeathEffect death = alien.AddComponent<AlienDeathEffect>();
        // The particle and armor prefabs live under the inactive prefab holder, so only their
        // clones show up when the alien dies.
        death.particulas = Level.Child("Particulas", prefabs).AddComponent<ParticleSystem>();
        death.armor = armor;
        // The light starts inactive; the chase test expects it on while the player is in range and
        // off after the player leaves.
        alien.AddComponent<activarLuzRobot>().luz = Off("Luz", alien);
        return enemy;
    }

    [Fact]
    public void SpiderChargesHurtsThePlayerAndDiesToBullets()
    {
        var level = new Level();
        GameObject body = Level.Child("Araña", level.root);
        // The spider starts at x = 3 with Rango 5; the player and its movement script come from
        // Level.
        body.transform.position = new Vector3(3, 0, 0);
        Rigidbody2D rb = body.AddComponent<Rigidbody2D>();
        rb.freezeRotation = true;
        Animator animator = body.AddComponent<Animator>();
        ArañaRobot spider = body.AddComponent<ArañaRobot>();
        spider.chargeImpulse = 2;
        spider.Rango = 5;
        spider.mov = level.mov;
        // After 40 frames the spider is expected to charge left at chargeImpulse 2, face left and
        // have its mov parameter set.
        Run(40);
        Assert.Equal(-2, rb.velocity.x);
        Assert.Equal(-1, body.transform.localScale.x);
        Assert.Equal(1, animator.GetFloat("mov"));

        // A collision with the player's collider is expected to leave the player's life at 90 and
        // stop the player moving.
        Hit(spider, level.player.GetComponent<Collider2D>());
        Assert.Equal(90, level.mov.life);
        Assert.False(level.mov.canMove);
        // 49 frames later the spider is expected to move right at 3, and one frame after that to
        // be able to move again.
        Run(49);
        Assert.Equal(3, rb.velocity.x);
        Engine.Frame();
        Assert.True(spider.canMove);

        Collider2D bullet = Thing("bala", level.root);
        // A bullet entering the trigger is expected to take the spider to -1 life, destroy the
        // bullet and run the death steps: muelto set, tag cleared and rotation unfrozen.
        Enter(spider, bullet);
        Engine.Frame();
        Assert.Equal(-1, spider.vida);
        Assert.False(bullet);
        Assert.True(animator.GetBool("muelto"));
        Assert.Equal("Untagged", body.tag);
        Assert.False(rb.freezeRotation);
    }

    [Fact]
    public void AlienChasesShootsEveryThreeSecondsAndDropsArmor()
    {
        GameObject root = Root();
        // The player here is a bare tagged collider; the alien and its light are wired before the
        // root is activated.
        Collider2D player = Thing("Player", root);
        enemyAlien alien = Alien(root, Off("Prefabs", root), 3);
        GameObject light = alien.GetComponent<activarLuzRobot>().luz;
        root.SetActive(true);
        Engine.Frame();
        // Once the player enters the trigger, the alien is expected to be moving left at speed 1
        // after 148 frames, with its light on and no shot fired yet.
        Enter(alien, player);
        Run(148);
        Assert.Equal(new Vector2(-1, 0), alien.rb2.velocity);
        Assert.True(light.activeSelf);
        Assert.False(GameObject.Find("BalaAlien(Clone)"));
        // Three frames later the first clone exists at the shooting point (2.5, 0, 0) and moves
        // left at velocidadDisparo 5.
        Run(3);
        GameObject shot = GameObject.Find("BalaAlien(Clone)");
        Assert.Equal(new Vector3(2.5f, 0, 0), shot.transform.position);
        Assert.Equal(new Vector2(-5, 0), shot.GetComponent<Rigidbody2D>().velocity);
        Exit(alien, player);
        Engine.Frame();
        Assert.False(light.activeSelf);

        // Moving the alien first shows that the armor clone spawns where the alien died, not where
        // the prefab is, and is thrown up at 5.
        alien.transform.position = new Vector3(4, 1, 0);
        // Zero life is enough for the next frame to destroy the alien and spawn the particle and
        // armor clones.
        alien.vida = 0;
        Engine.Frame();
        Assert.False(alien);
        Assert.True(GameObject.Find("Particulas(Clone)"));
        GameObject armor = GameObject.Find("Armor(Clone)");
        Assert.Equal(new Vector3(4, 1, 0), armor.transform.position);
        Assert.Equal(new Vector2(0, 5), armor.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void AlienFallingIntoADeathboxIsDestroyed()
    {
        GameObject root = Root();
        enemyAlien alien = Alien(root, Off("Prefabs", root), 3);
        Collider2D deathbox = Thing("Deathbox", root);
        root.SetActive(true);
        Engine.Frame();
        // A collision with a collider tagged Deathbox is expected to remove the alien within one
        // frame.
        Hit(alien, deathbox);
        Engine.Frame();
        Assert.False(alien);
    }

    [Fact]
    public void Enemy1ChasesAndShootsFromWhereItStands()
    {
        GameObject root = Root(), prefab = Level.Child("BalaEnemy", Off("Prefabs", root)), body = Level.Child("Enemy1", root);
        // The prefab sits at (50, 50) under an inactive holder, so the test can check that firing
        // positions and speeds only the clone and leaves the prefab as it was.
        prefab.transform.position = new Vector3(50, 50, 0);
        Rigidbody2D prefabBody = prefab.AddComponent<Rigidbody2D>();
        Collider2D player = Thing("Player", root);
        body.transform.position = new Vector3(3, 0, 0);
        body.AddComponent<CircleCollider2D>();
        Rigidbody2D rb = body.AddComponent<Rigidbody2D>();
        disparoAlien gun = body.AddComponent<disparoAlien>();
        gun.bala = prefab;
        gun.velocidadDisparo = 4;
        Enemy1 enemy = body.AddComponent<Enemy1>();
        enemy.rb2 = rb;
        root.SetActive(true);
        Engine.Frame();
        // One frame after the player enters, Enemy1 is expected to move left at 2 and face left,
        // and a clone is expected at its own position x = 3 with velocity (4, 0).
        Enter(enemy, player);
        Engine.Frame();

        Assert.Equal(new Vector2(-2, 0), rb.velocity);
        Assert.Equal(-1, body.transform.localScale.x);
        GameObject shot = GameObject.Find("BalaEnemy(Clone)");
        Assert.Equal(new Vector3(3, 0, 0), shot.transform.position);
        Assert.Equal(new Vector2(4, 0), shot.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(new Vector3(50, 50, 0), prefab.transform.position);
        Assert.Equal(new Vector2(0, 0), prefabBody.velocity);

        // With the gun's timer at 0.05, no clone exists after two frames and a new one appears on
        // the third; destroying the first clone lets Find tell the two apart.
        gun.time = 0.05f;
        Object.Destroy(shot);
        Run(2);
        Assert.False(GameObject.Find("BalaEnemy(Clone)"));
        Engine.Frame();
        Assert.True(GameObject.Find("BalaEnemy(Clone)"));
    }

    [Fact]
    public void BulletsHitTheirTargetsAndGoAway()
    {
        GameObject root = Root();
        enemyAlien alien = Alien(root, Off("Prefabs", root), 5);
        Collider2D ground = Thing("Ground", root), player = Thing("Player", root), enemy = Thing("enemigo", root);
        Collider2D dummyBox = Thing("dummy", root);
        Animator dummyAnimator = dummyBox.gameObject.AddComponent<Animator>();
        dummyBox.gameObject.AddComponent<dummy>();
        var bullets = new balaPlayer[6];
        // Six player bullets each meet one case, so one frame after all the messages every outcome
        // can be checked at once.
        for (int i = 0; i < bullets.Length; i++) bullets[i] = Thing("bala", root).gameObject.AddComponent<balaPlayer>();
        balaEnemigo alienShot = Thing("BalaAlien", root).gameObject.AddComponent<balaEnemigo>();
        balaEnemigo otherShot = Thing("BalaAlien", root).gameObject.AddComponent<balaEnemigo>();
        desapear spark = Level.Child("Chispa", root).AddComponent<desapear>();
        root.SetActive(true);
        Engine.Frame();

        // Bullet 0 meets the alien's range collider and costs one of its two lives; bullet 1 meets
        // an enemy-tagged trigger and is expected to survive; bullets 2 to 5 meet ground, the
        // dummy, a collision with the enemy and going off screen, and each is expected to be gone.
        Enter(bullets[0], alien.rango);
        Enter(bullets[1], enemy);
        Enter(bullets[2], ground);
        Enter(bullets[3], dummyBox);
        Hit(bullets[4], enemy);
        bullets[5].gameObject.SendMessage("OnBecameInvisible");
        Enter(alienShot, ground);
        Enter(otherShot, player);
        spark.gameObject.SendMessage("OnBecameInvisible");
        // The dummy also gets the bullet that survived; its animator's destroy flag is then set
        // and its collider disabled.
        Enter(dummyBox, bullets[1].GetComponent<Collider2D>());
        Engine.Frame();

        Assert.Equal(1, alien.vida);
        Assert.True(bullets[1]);
        Assert.All(new Object[] { bullets[0], bullets[2], bullets[3], bullets[4], bullets[5], alienShot, otherShot, spark }, gone => Assert.False(gone));
        Assert.True(dummyAnimator.GetBool("destroy"));
        Assert.False(dummyBox.enabled);
    }
}
