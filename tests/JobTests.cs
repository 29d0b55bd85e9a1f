// One test a job of shared/JOBS.md, on the example's level, with the cases each job rests on.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so the constructor lays the level out afresh. xUnit
/// runs one class's tests one after another, which the shared static Level and Engine state needs.
/// </summary>
public class JobTests
{
    readonly StringWriter log = new StringWriter();
    Player player => Level.player;

    public JobTests()
    {
        // Debug.Log writes to the console, so redirecting it here lets Logged read what the
        // scripts logged.
        System.Console.SetOut(log);
        Level.Build();
        // One empty frame runs first, so every script's Start has run and the opening contacts are
        // known before a test acts.
        Run(1);
    }

    /// <summary>
    /// Keys are held only for the frames given, and a later frame without them counts as their
    /// release. GetKeyDown is true only on the first frame of a hold.
    /// </summary>
    static void Run(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame(keys);
    }

    /// <summary>
    /// Sets world x and keeps y. The colliders on child objects follow, since a child's position is
    /// read from its parent's.
    /// </summary>
    static void Place(Component c, float x) => c.transform.position = new Vector3(x, c.transform.position.y);

    string[] Logged() => log.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()).ToArray();

    [Fact]
    public void Walk()
    {
        var animator = player.GetComponent<Animator>();
        Run(1, KeyCode.D);
        // 0.1 a frame is 5 units a second at 0.02 s a frame.
        Assert.Equal(0.1f, player.transform.position.x, 4);
        Assert.Equal(1, player.transform.localScale.x);
        Assert.True(animator.GetBool("isRunning"));
        Run(1, KeyCode.D);
        // The step sound plays on the second frame of walking, not the first.
        Assert.Equal(1, player.audio.timesPlayed);
        // After the second D frame x is 0.2, so three A frames end at 0.2 - 0.3 = -0.1.
        Run(3, KeyCode.A);
        Assert.Equal(-0.1f, player.transform.position.x, 4);
        Assert.Equal(2, player.audio.timesPlayed);
        Run(1);
        // The turn to face left is checked a frame after A is let go.
        Assert.Equal(-1, player.transform.localScale.x);
        Assert.False(animator.GetBool("isRunning"));
    }

    [Fact]
    public void Jump()
    {
        Run(1, KeyCode.Space);
        Assert.Equal(5, player.rb.velocity.y);
        Assert.True(player.GetComponent<Animator>().GetBool("jump"));
        // At y 3 the Grounded box sits at y 2.5, clear of the ground's top at 0. The next frame
        // delivers the exit, and the Space after it is a fresh press.
        player.transform.position = new Vector3(0, 3);
        Run(1);
        Run(1, KeyCode.Space);
        Assert.False(player.isGrounded);
        Assert.Equal(5, player.rb.velocity.y);
    }

    [Fact]
    public void GroundAndWallSensing()
    {
        Assert.True(player.isGrounded);
        // LeftCheck lands at -3.95, spanning -4.0 to -3.9, and meets the wall's right edge at -4.
        // At 31.45 RightCheck sits at 32 and overlaps the far wall, which starts at 32.
        Place(player, -3.4f);
        Run(1);
        Assert.True(player.isLeft);
        Place(player, 31.45f);
        Run(1);
        Assert.False(player.isLeft);
        Assert.True(player.isRight);
        player.transform.position = new Vector3(0, 3);
        Run(1);
        Assert.False(player.isGrounded);
        Assert.False(player.isRight);
        // Beside the lava, whose tag is neither Ground nor Player.
        player.transform.position = new Vector3(11.56f, 0.5f);
        Run(1);
        Assert.True(player.isGrounded);
        Assert.False(player.isLeft);
    }

    [Fact]
    public void PlayerDamageAndDeath()
    {
        Assert.Equal(100, player.currentHealth);
        Run(1, KeyCode.L);
        // L deals 10. The log shows the new health, 90, and then -10hp. The knockback is -20 with
        // the zombie and the boss both on the player's right.
        Assert.Equal(new[] { "90", "-10hp" }, Logged());
        Assert.Equal("hp9", player.portrait.sprite.name);
        Assert.Equal(-20, player.rb.velocity.x);
        // 91 still shows hp10 while 90 shows hp9, so the sprite drops only once health reaches a
        // multiple of ten; 0 shows hp0.
        foreach (var (hp, sprite) in new[] { (91, "hp10"), (90, "hp9"), (0, "hp0") })
        {
            player.currentHealth = hp;
            Run(1);
            Assert.Equal(sprite, player.portrait.sprite.name);
        }
        // The zombie on the left pushes right; the boss at equal x pushes nothing.
        Place(Level.zombie, -5);
        Place(Level.boss, 0);
        player.currentHealth = 10;
        Run(1, KeyCode.L);
        // The pushes add to the -20 left from the first hit: +10 from the zombie and 0 from the
        // boss give -10. Health 10 less 10 reaches zero and loads the death scene.
        Assert.Equal(-10, player.rb.velocity.x);
        Assert.Equal(new[] { "death" }, SceneManager.loaded);
    }

    [Fact]
    public void PlayerAttack()
    {
        // The attack point sits 0.8 right of the player, at 14.2. The zombie at 15 and the boss at
        // 14.8 are both hit, so Atak is logged twice.
        Place(player, 13.4f);
        Place(Level.boss, 14.8f);
        Run(5);
        var swing = player.GetComponent<PlayerCombat>().audio;
        Run(1, KeyCode.Mouse0);
        Assert.Equal(new[] { "Atak", "Atak" }, Logged());
        Assert.Equal(1, swing.timesPlayed);
        Run(1);
        // After a frame's release this is a new click. Yet two frames after the first swing, the
        // sound does not play again.
        Run(1, KeyCode.Mouse0);
        Assert.Equal(1, swing.timesPlayed);
        var animator = player.GetComponent<Animator>();
        // isLoading, set by the first Mouse1 frame, is clear after the second frame with Mouse1
        // still held.
        Run(1, KeyCode.Mouse1);
        Assert.True(animator.GetBool("isLoading"));
        Run(1, KeyCode.Mouse1);
        Assert.False(animator.GetBool("isLoading"));
    }

    [Fact]
    public void ZombieHitAndDeath()
    {
        var rb = Level.zombie.rb;
        Place(player, 14);
        // Each call lands at once, without a frame. The expected velocities add up: +10 with the
        // player on the left, -10 from the right brings it back to 0, and a hit at equal x adds
        // nothing. The third hit of 40 kills.
        Level.zombie.TakeDamage(40);
        Assert.Equal(10, rb.velocity.x);
        Place(player, 16);
        Level.zombie.TakeDamage(40);
        Assert.Equal(0, rb.velocity.x);
        Place(player, 15);
        Level.zombie.TakeDamage(40);
        Assert.Equal(0, rb.velocity.x);
        Assert.Equal(new[] { "Enemy died!" }, Logged());
        // The collider goes off at once, but the object leaves Engine.objects only at the end of
        // the next frame, since Destroy defers removal.
        Assert.False(Level.zombie.GetComponent<Collider2D>().enabled);
        Run(1);
        Assert.DoesNotContain(Level.zombie.gameObject, Engine.objects);
    }

    [Fact]
    public void BossHitAndDeath()
    {
        var rb = Level.boss.rb;
        Place(player, 20);
        Level.boss.TakeDamage(40);
        Assert.Equal(10, rb.velocity.x);
        Place(player, 22);
        Level.boss.TakeDamage(40);
        Level.boss.TakeDamage(40);
        // 10 - 10 - 10: the killing blow still pushes.
        Assert.Equal(-10, rb.velocity.x);
        Assert.Equal(new[] { "Enemy died!" }, Logged());
        Assert.False(Level.boss.GetComponent<Collider2D>().enabled);
        Run(1);
        Assert.DoesNotContain(Level.boss.gameObject, Engine.objects);
    }

    // The first path comes on frame 1; its first waypoint, the start, is passed on frame 2.
    [Fact]
    public void ZombieChase()
    {
        var rb = Level.zombie.rb;
        Run(1);
        Assert.Equal(0, rb.velocity.x);
        Run(1);
        // This works out to -1.2: the offset -15 from the zombie at 15 to the player at 0, times
        // 200, times 0.02 twice, one of them from AddForce in Force mode.
        Assert.Equal(-15 * 200 * 0.02f * 0.02f, rb.velocity.x, 3);
        Assert.Equal(1, Level.zombie.transform.localScale.x);
        Place(player, 20);
        Run(22);
        Assert.Equal(1, Level.zombie.transform.localScale.x);
        Run(3);
        // With the player moved to 20, the zombie's x scale flips to -1 after 22 to 25 frames.
        Assert.Equal(new Vector3(-1, 1, 1), Level.zombie.transform.localScale);
    }

    [Fact]
    public void BossChase()
    {
        Run(2);
        // This is -1.68, from the boss's offset of -21 in the same sum as the zombie's. The flip
        // keeps the 1.7 size.
        Assert.Equal(-21 * 200 * 0.02f * 0.02f, Level.boss.rb.velocity.x, 3);
        Assert.Equal(new Vector3(1.7f, 1.7f, 1.7f), Level.boss.transform.localScale);
        Place(player, 25);
        Run(25);
        Assert.Equal(new Vector3(-1.7f, 1.7f, 1.7f), Level.boss.transform.localScale);
    }

    [Fact]
    public void ZombieAttack()
    {
        var animator = Level.zombie.GetComponent<Animator>();
        Place(player, 15);
        Run(1);
        // With the player at the same x, both attack bools come on in the first frame, and the 20
        // damage shows only after the next frame.
        Assert.True(animator.GetBool("atakb"));
        Assert.True(animator.GetBool("atak"));
        Assert.Equal(100, player.currentHealth);
        Run(1);
        Assert.Equal(80, player.currentHealth);
        Place(player, 16);
        Run(1);
        // One unit away, both bools clear and no further damage lands.
        Assert.False(animator.GetBool("atakb"));
        Assert.False(animator.GetBool("atak"));
        Assert.Equal(80, player.currentHealth);
    }

    [Fact]
    public void HealAtTheFountain()
    {
        Place(player, 3);
        player.currentHealth = 50;
        // At the fountain's x, E heals 10 and logs +10hp.
        Run(1, KeyCode.E);
        Assert.Equal(60, player.currentHealth);
        player.currentHealth = 100;
        // The empty frame lets E go, so the next E is a new press. At full health it logs Max hp
        // and heals nothing.
        Run(1);
        Run(1, KeyCode.E);
        Assert.Equal(100, player.currentHealth);
        // At 1.1 from the fountain, E does nothing and logs nothing.
        Place(player, 4.1f);
        player.currentHealth = 50;
        Run(1);
        Run(1, KeyCode.E);
        Assert.Equal(50, player.currentHealth);
        Assert.Equal(new[] { "+10hp", "Max hp" }, Logged());
    }

    [Fact]
    public void ReadASign()
    {
        var sign = Level.sign;
        Place(player, 6);
        foreach (var text in new[] { "text1", "text2", "text3", "text1" })
        {
            // Each fresh press shows both text objects and moves to the next text, wrapping from
            // text3 to text1. Every press plays the sound once.
            Run(1, KeyCode.E);
            Assert.True(sign.textGameObject.activeSelf && sign.textGameObject2.activeSelf);
            Assert.Equal(text, sign.textSprite.sprite.name);
            Run(1);
        }
        Assert.Equal(4, sign.audio.timesPlayed);
        // Walking 1.1 away hides both. Coming back starts again at text1, though text2 would have
        // been next.
        Place(player, 7.1f);
        Run(1);
        Assert.False(sign.textGameObject.activeSelf || sign.textGameObject2.activeSelf);
        Place(player, 6);
        Run(1, KeyCode.E);
        Assert.Equal("text1", sign.textSprite.sprite.name);
    }

    [Fact]
    public void Lava()
    {
        // Entry is met on one frame and the stay on the next.
        Place(player, 10);
        // 15 damage lands within the first two frames on the lava. None lands for the next 48
        // frames, and it comes again 3 frames later: about every 50 frames, or 1 s.
        Run(2);
        Assert.Equal(85, player.currentHealth);
        Run(48);
        Assert.Equal(85, player.currentHealth);
        Run(3);
        Assert.Equal(70, player.currentHealth);
        // Leaving for a frame and coming back brings no damage on entry. The next 15 comes only
        // after 50 to 53 frames.
        Place(player, 0);
        Run(1);
        Place(player, 10);
        Run(50);
        Assert.Equal(70, player.currentHealth);
        Run(3);
        Assert.Equal(55, player.currentHealth);
    }

    [Fact]
    public void Spawner()
    {
        var spawner = Object.FindObjectOfType<Spawner>();
        // A zombie inside the spawner box sets nothing off. Only one Enemy is counted, because the
        // removed template is not in Engine.objects.
        Place(Level.zombie, 26);
        Run(2);
        Assert.Single(Engine.objects, o => o.GetComponent<Enemy>() != null);
        Place(player, 25.5f);
        Run(1);
        // The player's touch turns the spawner's object off and puts a copy at the spawn point, x
        // 29. The copy then heads left, toward the player.
        Assert.False(spawner.gameObject.activeSelf);
        var spawned = Engine.objects.Select(o => o.GetComponent<Enemy>()).Single(e => e != null && e != Level.zombie);
        Assert.Equal(29, spawned.transform.position.x);
        Run(3);
        Assert.True(spawned.rb.velocity.x < 0);
    }

    [Fact]
    public void DayAndNight()
    {
        var clock = Level.clock;
        // The constructor's frame turned the clock from 0 by -45 × 0.02 degrees, which Rotate
        // wraps to 359.1. At that angle the sun is off.
        Assert.Equal(360 - 45 * 0.02f, clock.transform.rotation.eulerAngles.z, 3);
        Assert.Equal(0, Level.sun.intensity);
        // Time 0 stops that turn, so each angle set below holds for the frame that checks it.
        clock.time = 0;
        // The last, an exact boundary, keeps the intensity before it.
        foreach (var (angle, intensity) in new[] { (150f, 6f), (100, 4.5f), (200, 4.5f), (60, 3), (250, 3), (30, 1.5f), (300, 1.5f), (330, 0), (135, 0) })
        {
            // Intensity falls in bands: 6 at 150, 4.5 at 100 and 200, 3 at 60 and 250, 1.5 at 30
            // and 300, and 0 at 330. Both lights follow.
            clock.transform.rotation.eulerAngles.z = angle;
            Run(1);
            Assert.Equal(intensity, Level.sun.intensity);
            Assert.Equal(intensity, Level.sun2.intensity);
        }
    }

    [Fact]
    public void HealthBar()
    {
        var bar = Object.FindObjectOfType<HealthBar>();
        bar.SetMaxHealth(100);
        // SetMaxHealth sets both the slider's maximum and its value.
        Assert.Equal(100, bar.slider.maxValue);
        Assert.Equal(100, bar.slider.value);
        bar.SetHealth(40);
        Assert.Equal(40, bar.slider.value);
    }

    [Fact]
    public void SceneSwitch()
    {
        var load = Object.FindObjectOfType<LoadScene>();
        var withMusic = Object.FindObjectOfType<sceneload>();
        // Turned off, sceneload is skipped by Update, so only LoadScene reacts to Return.
        withMusic.enabled = false;
        // Return held for several frames asks for one load and one unload.
        int requests = SceneManager.requests;
        Run(3, KeyCode.Return);
        Assert.Equal(new[] { "scene2" }, SceneManager.loaded);
        Assert.Equal(requests + 2, SceneManager.requests);
        // The scene goes back to scene1 by hand, then the two scripts swap. The empty frame lets
        // Return go, so the next hold is a new press, and sceneload's load and unload add two more
        // requests.
        SceneManager.LoadScene("scene1");
        load.enabled = false;
        withMusic.enabled = true;
        Run(1);
        Run(3, KeyCode.Return);
        Assert.Equal(new[] { "scene2" }, SceneManager.loaded);
        Assert.Equal(requests + 4, SceneManager.requests);
    }
}
