/*
 * Tests drive the player of a freshly built level through engine frames with held keys, then
 * assert on its rigidbody, life, ammunition, reload state and checkpoints. Collisions and triggers
 * are simulated with Hit and Enter on objects made by Thing under the level root. Most tests first
 * run one frame with no keys before any key press.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 8: the player of the example's level (Movimiento, controles, disparo, CheckPoint).</summary>
public class PlayerTests : Host
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own Level.
    /// </summary>
    readonly Level level;
    public PlayerTests() => level = new Level();
    Movimiento mov => level.mov;
    Rigidbody2D body => level.mov.rgb;
    Collider2D playerCollider => level.player.GetComponent<Collider2D>();

    /// <summary>
    /// Height 3 puts the player off the ground: a held jump then stays in the air, and a reload is
    /// cancelled.
    /// </summary>
    void Lift() => level.player.transform.position = new Vector3(0, 3, 0);

    /// <summary>Fires one bullet, waits for the shot's lock to end, then presses L.</summary>
    void ShootThenReload()
    {
        // After K fires, Run(15) waits out the shot's movement lock, which ends within 14 frames
        // in the shooting test, before L is pressed.
        Engine.Frame();
        Engine.Frame(KeyCode.K);
        Run(15);
        Engine.Frame(KeyCode.L);
    }

    [Fact]
    public void RunsAndFacesWithAAndD()
    {
        // Holding D gives x velocity 3 and scale x 1, while A gives -3 and -1. With no key the
        // velocity returns to 0 but the scale stays -1, so the player keeps its last facing.
        Run(3, KeyCode.D);
        Assert.Equal(3, body.velocity.x, 4);
        Assert.Equal(1, level.player.transform.localScale.x);
        Assert.Equal(1, mov.caminarSource.volume);
        Assert.Equal(1, mov.animator.GetFloat("mov"));
        Run(2, KeyCode.A);
        Assert.Equal(-3, body.velocity.x, 4);
        Assert.Equal(-1, level.player.transform.localScale.x);
        Run(2);
        Assert.Equal(0, body.velocity.x);
        Assert.Equal(0, mov.caminarSource.volume);
        Assert.Equal(0, mov.animator.GetFloat("mov"));
        Assert.Equal(-1, level.player.transform.localScale.x);
    }

    [Fact]
    public void JumpsFromTheGroundOnlyAndEndsOnRelease()
    {
        Engine.Frame();
        Engine.Frame(KeyCode.W);
        Assert.True(mov.jump);
        // The jump starts at velocity (0, 4) with gravity scale 1. Holding W keeps y at 4 even
        // from 1. Releasing it ends the jump with gravity 1.2, and W in the air starts no new
        // jump.
        Assert.Equal(new Vector2(0, 4), body.velocity);
        Assert.Equal(1, body.gravityScale);
        Lift();
        body.velocity = new Vector2(0, 1);
        Run(2, KeyCode.W);
        Assert.Equal(4, body.velocity.y);
        Engine.Frame();
        Assert.False(mov.jump);
        Assert.Equal(1.2f, body.gravityScale);
        Engine.Frame(KeyCode.W);
        Assert.False(mov.jump);
    }

    [Fact]
    public void HeldJumpEndsAfterJumpTimeOrUnderACeiling()
    {
        Engine.Frame();
        Engine.Frame(KeyCode.W);
        Lift();
        // The held jump still lasts after 19 frames and has ended by frame 22.
        Run(18, KeyCode.W);
        Assert.True(mov.jump);
        Run(3, KeyCode.W);
        Assert.False(mov.jump);
        Assert.Equal(1.2f, body.gravityScale);

        level.player.transform.position = new Vector3(0, 0, 0);
        Run(2);
        Engine.Frame(KeyCode.W);
        Assert.True(mov.jump);
        Lift();
        // A ground-layer object at height 4, just above the lifted player at 3, acts as a ceiling
        // and ends the jump in one frame.
        Thing("Ground", level.root, 0, 4).gameObject.layer = Level.GroundLayer;
        Engine.Frame(KeyCode.W);
        Assert.False(mov.jump);
        Assert.Equal(1.2f, body.gravityScale);
    }

    [Fact]
    public void DashesWithoutGravityThenWaitsForTheDelay()
    {
        Engine.Frame();
        Engine.Frame(KeyCode.LeftShift);
        // The dash sets velocity (9, 0) with no gravity and no control. Both return after 10
        // frames. Shift right away gives no dash, but after 35 more frames it works again.
        Assert.Equal(0, body.gravityScale);
        Assert.Equal(new Vector2(9, 0), body.velocity);
        Assert.False(mov.canMove);
        Run(10);
        Assert.True(mov.canMove);
        Assert.Equal(1, body.gravityScale);
        Engine.Frame(KeyCode.LeftShift);
        Assert.Equal(0, body.velocity.x);
        Run(35);
        Engine.Frame(KeyCode.LeftShift);
        Assert.Equal(new Vector2(9, 0), body.velocity);
    }

    [Fact]
    public void LosesLifeByWhatHitsItWithAnInvulnerabilityWindowAndDies()
    {
        Collider2D enemy = Thing("enemigo", level.root), deathbox = Thing("Deathbox", level.root);
        Engine.Frame();
        // A trap leaves 90 life and locks movement. During that window an enemy hit or touch costs
        // nothing. Afterwards an enemy hit takes 5 (90 to 85) and an enemy touch takes 25 (85 to
        // 60).
        Hit(mov, Thing("Trap", level.root));
        Assert.Equal(90, mov.life);
        Assert.False(mov.canMove);
        Hit(mov, enemy);
        Enter(mov, enemy);
        Assert.Equal(90, mov.life);
        Run(25);
        Assert.True(mov.canMove);
        Run(25);
        Hit(mov, enemy);
        Assert.Equal(85, mov.life);
        Run(50);
        Enter(mov, enemy);
        Assert.Equal(60, mov.life);
        Run(50);

        level.player.transform.position = new Vector3(5, 0, 0);
        // The deathbox takes 20 (60 to 40). After 25 frames the player is back at (0, 0) and the
        // flag clears.
        Hit(mov, deathbox);
        Assert.Equal(40, mov.life);
        Assert.True(mov.DeathboxDamage);
        Run(25);
        Assert.Equal(new Vector3(0, 0, 0), level.player.transform.position);
        Assert.False(mov.DeathboxDamage);

        // When the player is at 10 life, a deathbox stops the body and disables Movimiento.
        mov.life = 10;
        Hit(mov, deathbox);
        Engine.Frame();
        Assert.Equal(new Vector2(0, 0), body.velocity);
        Assert.False(mov.enabled);
    }

    [Fact]
    public void SavesCheckpointsAndUsesMedkitsOnlyWhenHurt()
    {
        Engine.Frame();
        level.player.transform.position = new Vector3(5, 0, 0);
        Enter(mov, Thing("Checkpoint", level.root));
        Assert.Equal(new Vector2(5, 0), mov.Checkpoint);

        Collider2D medkit = Thing("botiquin", level.root);
        // At full life the medkit stays. At 40 life it heals to 100 and is destroyed after a
        // frame, so Unity's bool check on it turns false.
        Enter(mov, medkit);
        Engine.Frame();
        Assert.True(medkit);
        mov.life = 40;
        Enter(mov, medkit);
        Engine.Frame();
        Assert.Equal(100, mov.life);
        Assert.False(medkit);
    }

    [Fact]
    public void ShootsACopyOfTheBulletByFacingWithRecoil()
    {
        Engine.Frame();
        Engine.Frame(KeyCode.K);
        // The bullet flies at 10 toward the facing and starts at the player's position, taking one
        // of the shot's bullets. The player recoils 1.5 the other way.
        GameObject bullet = GameObject.Find("Bala(Clone)");
        Assert.Equal(new Vector2(10, 0), bullet.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(level.player.transform.position, bullet.transform.position);
        Assert.Equal(4, level.shot.balas);
        Assert.Equal(new Vector2(-1.5f, 0), body.velocity);
        Assert.False(mov.canMove);
        Run(14);
        Assert.True(mov.canMove);

        // The first bullet is destroyed so that Find returns the new clone.
        Object.Destroy(bullet);
        Engine.Frame(KeyCode.A);
        Engine.Frame(KeyCode.A, KeyCode.K);
        Assert.Equal(new Vector2(-10, 0), GameObject.Find("Bala(Clone)").GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(new Vector2(1.5f, 0), body.velocity);
        Assert.Equal(3, level.shot.balas);
    }

    [Fact]
    public void DoesNotShootWhenEmptyLockedOrJumping()
    {
        Engine.Frame();
        Engine.Frame(KeyCode.K);
        // A second K two frames later is still under the lock, and K while jumping fires nothing.
        // With 0 bullets, K fires nothing and leaves movement free.
        Engine.Frame();
        Engine.Frame(KeyCode.K);
        Assert.Equal(4, level.shot.balas);
        Run(15);
        Engine.Frame(KeyCode.W);
        Engine.Frame(KeyCode.W, KeyCode.K);
        Assert.Equal(4, level.shot.balas);
        level.shot.balas = 0;
        Run(2);
        Engine.Frame(KeyCode.K);
        Assert.Equal(0, level.shot.balas);
        Assert.True(mov.canMove);
    }

    [Fact]
    public void ReloadsOnTheGroundAfterAboutOneAndAHalfSeconds()
    {
        ShootThenReload();
        Assert.False(mov.canMove);
        Assert.True(level.shot.recargando);
        // The bullet count refills to 5 only between 70 and 80 frames, with movement locked until
        // then.
        Run(70);
        Assert.Equal(4, level.shot.balas);
        Run(10);
        Assert.Equal(5, level.shot.balas);
        Assert.True(mov.canMove);
        Assert.False(level.shot.recargando);
    }

    [Fact]
    public void LeavingTheGroundCancelsTheReload()
    {
        ShootThenReload();
        // Leaving the ground ends the reload within 3 frames, so no bullet returns even after 100
        // frames.
        Lift();
        Run(3);
        Assert.False(level.shot.recargando);
        Assert.True(mov.canMove);
        Run(100);
        Assert.Equal(4, level.shot.balas);
    }

    [Fact]
    public void PressingEAtADoorSetsTheCheckpointAndHeals()
    {
        Engine.Frame();
        mov.life = 50;
        // E away from a door does nothing. After entering puerta, E heals to 100 and saves the
        // current position in both CheckPoint and Movimiento.
        Engine.Frame(KeyCode.E);
        Assert.Equal(50, mov.life);
        Enter(mov, Thing("puerta", level.root));
        level.player.transform.position = new Vector3(4, 0, 0);
        Engine.Frame();
        Engine.Frame(KeyCode.E);
        Assert.Equal(100, mov.life);
        Assert.Equal(new Vector2(4, 0), level.checkPoint.LastCheckpoint);
        Assert.Equal(new Vector2(4, 0), mov.Checkpoint);
    }
}
