// The example level, laid out as a scene file would: each object, its scripts and their
// inspector fields. Along x: a wall, the player, the HP fountain, a sign, lava, a zombie, the boss,
// a spawner and a wall at the far end, all on one ground.
using System.Collections.Generic;
using System.Linq;
using Pathfinding;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Level
{
    /// <summary>
    /// Layer numbers as set on the objects. The masks below are built as 1 &lt;&lt; layer, so the
    /// enemy mask is 1 &lt;&lt; 7 = 128. Physics2D.OverlapCircleAll keeps a collider only when the
    /// bit for its layer is 1 in the mask.
    /// </summary>
    public const int PlayerLayer = 6, EnemyLayer = 7, BossLayer = 8;

    /// <summary>
    /// Handles to the built objects, kept static so Program and the tests can read and move them
    /// after Build returns; each Build replaces them.
    /// </summary>
    public static Player player;
    public static Interactable sign;
    public static Enemy zombie;
    public static Boss boss;
    public static Clock clock;
    public static Light2D sun, sun2;

    public static void Build()
    {
        // Must come first. Every new GameObject adds itself to Engine.objects, so without the
        // reset a second Build, as each test makes, would leave the previous level's objects in
        // the frame loop.
        Engine.Reset();
        SceneManager.LoadScene("scene1");
        // The ground spans x -6 to 34 and y -1 to 0, so one-unit boxes centred at y 0.5 rest on
        // its top, since Collider2D.Touches counts boxes whose edges only meet. The walls are
        // tagged Ground too, and span x -5 to -4 and 32 to 33.
        Box("Ground", 14, -0.5f, 40, 1).tag = "Ground";
        Box("Wall", -4.5f, 2.5f, 1, 4).tag = "Ground";
        Box("Wall", 32.5f, 2.5f, 1, 4).tag = "Ground";

        var p = Box("Player", 0, 0.5f, 1, 1);
        p.tag = "Player";
        p.layer = PlayerLayer;
        var rb = p.AddComponent<Rigidbody2D>();
        // The Animator plays this clip while the atak bool is set, and the clip sends Attack to
        // the player's scripts.
        p.AddComponent<Animator>().clips["atak"] = "Attack";
        player = p.AddComponent<Player>();
        player.player = p.transform;
        player.rb = rb;
        player.audio = p.AddComponent<AudioSource>();
        // Eleven portrait sprites, named hp0 to hp10.
        player.sprites = Enumerable.Range(0, 11).Select(i => new Sprite { name = "hp" + i }).ToList();
        player.portrait = new GameObject("Portrait").AddComponent<Image>();
        var combat = p.AddComponent<PlayerCombat>();
        // With no width the attack point is a bare child with no collider, 0.8 to the player's
        // right.
        combat.attackPoint = Child(p, "AttackPoint", 0.8f, 0).transform;
        combat.audio = combat.attackPoint.gameObject.AddComponent<AudioSource>();
        combat.enemyLayers = 1 << EnemyLayer;
        combat.BossLayer = 1 << BossLayer;
        // The sensors have their own colliders. The contact pass skips pairs under one root, so
        // the sensors never meet the player's own box. Grounded stays solid and gets collision
        // messages, while the side checks are triggers. Grounded's box sits at world y 0, the
        // ground's top.
        Child(p, "Grounded", 0, -0.5f, 0.8f, 0.1f).AddComponent<Grounded>();
        Child(p, "LeftCheck", -0.55f, 0, 0.1f, 0.5f).AddComponent<LeftCheck>().GetComponent<Collider2D>().isTrigger = true;
        Child(p, "RightCheck", 0.55f, 0, 0.1f, 0.5f).AddComponent<RightCheck>().GetComponent<Collider2D>().isTrigger = true;

        var f = new GameObject("Fountain");
        f.transform.position = new Vector3(3, 0.5f);
        // The fountain has no collider; it is given the player object instead.
        f.AddComponent<HPFountain>().player = p;

        var s = new GameObject("Sign");
        s.transform.position = new Vector3(6, 0.5f);
        sign = s.AddComponent<Interactable>();
        sign.player = p;
        sign.audio = s.AddComponent<AudioSource>();
        // Three sign texts, text1 to text3. They are shown on a child two units above the sign,
        // which stays hidden until the sign is read.
        sign.napisy = Enumerable.Range(1, 3).Select(i => new Sprite { name = "text" + i }).ToList();
        sign.textGameObject = Child(s, "Text", 0, 2);
        sign.textSprite = sign.textGameObject.AddComponent<SpriteRenderer>();
        sign.textGameObject2 = Child(s, "TextBackground", 0, 2);
        sign.textGameObject.SetActive(false);
        sign.textGameObject2.SetActive(false);

        // The lava spans x 9 to 11 and is a trigger, so touching it sends trigger messages rather
        // than collision ones.
        Box("Lava", 10, 0.25f, 2, 0.5f).AddComponent<Lava>().GetComponent<Collider2D>().isTrigger = true;

        zombie = Zombie(15).GetComponent<Enemy>();
        player.enemy = zombie;

        // The collider is sized 1.7 directly, since Collider2D reads only its size and never
        // localScale. The 1.7 scale is what a turn flips to -1.7.
        var b = Box("Boss", 21, 0.85f, 1.7f, 1.7f);
        b.layer = BossLayer;
        b.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
        b.AddComponent<Rigidbody2D>();
        b.AddComponent<Seeker>();
        boss = b.AddComponent<Boss>();
        // BossAI's field named zombie takes the boss's own transform.
        b.AddComponent<BossAI>().zombie = b.transform;
        player.boss = boss;

        var spawner = Box("Spawner", 26, 1, 1, 2).AddComponent<Spawner>();
        spawner.GetComponent<Collider2D>().isTrigger = true;
        spawner.spawnpoint = new GameObject("Spawnpoint").transform;
        spawner.spawnpoint.position = new Vector3(29, 0.5f);
        // The spawner's enemy is a full zombie that is taken out of Engine.objects at once. It
        // then takes no part in frames and is left for the spawner to copy. Remove also takes out
        // its AttackPoint child.
        spawner.enemy = Zombie(0);
        Engine.Remove(spawner.enemy);

        clock = new GameObject("Clock").AddComponent<Clock>();
        // The DayAndNight test expects the clock at 360 - 45 × 0.02 degrees after the first frame.
        clock.time = 45;
        var dayNight = new GameObject("DayNight").AddComponent<DayNight>();
        dayNight.clock = clock;
        sun = dayNight.sun = new GameObject("Sun").AddComponent<Light2D>();
        sun2 = dayNight.sun2 = new GameObject("Sun2").AddComponent<Light2D>();

        new GameObject("HealthBar").AddComponent<HealthBar>().slider = new GameObject("Slider").AddComponent<Slider>();
        var load = new GameObject("LoadScene");
        var loadScene = load.AddComponent<LoadScene>();
        loadScene.scene1 = "scene1";
        loadScene.scene2 = "scene2";
        // Both scene scripts sit on one object with the same scene names; the SceneSwitch test
        // turns one off to try the other.
        var sceneload = load.AddComponent<sceneload>();
        sceneload.scene1 = "scene1";
        sceneload.scene2 = "scene2";
        sceneload.music = new GameObject("Music");
    }

    // A zombie: it chases the player, and its attack clip sends ZombieAttack from its run state.
    static GameObject Zombie(float x)
    {
        var z = Box("Zombie", x, 0.5f, 1, 1);
        z.tag = "Enemy";
        z.layer = EnemyLayer;
        z.AddComponent<Rigidbody2D>();
        z.AddComponent<Seeker>();
        var animator = z.AddComponent<Animator>();
        // This zombie's atak bool plays a clip that sends ZombieAttack. The Zombie_Run behaviour
        // gets the animator's state enter, update and exit calls around that clip.
        animator.clips["atak"] = "ZombieAttack";
        animator.behaviours.Add(new Zombie_Run());
        z.AddComponent<Enemy>().animator = animator;
        z.AddComponent<EnemyAI>().zombie = z.transform;
        var combat = z.AddComponent<ZombieCombat>();
        combat.animator = animator;
        combat.attackPoint = Child(z, "AttackPoint", 0, 0).transform;
        // 1 << 6 = 64, the player's layer.
        combat.playerlayer = 1 << PlayerLayer;
        return z;
    }

    static GameObject Box(string name, float x, float y, float width, float height)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y);
        // Every box gets a solid collider of the given size; callers set isTrigger afterwards
        // where they need it.
        o.AddComponent<Collider2D>().size = new Vector2(width, height);
        return o;
    }

    static GameObject Child(GameObject parent, string name, float x, float y, float width = 0, float height = 0)
    {
        // A width of 0 means no collider. x and y are first used as world coordinates, then set as
        // the offset from the parent. For example, Grounded starts at world (0, -0.5). SetParent
        // keeps that as local (0, -1) under the player at (0, 0.5), and the next lines make it
        // local (0, -0.5), which is world (0, 0).
        var o = width > 0 ? Box(name, x, y, width, height) : new GameObject(name);
        o.transform.SetParent(parent.transform);
        o.transform.localPosition = new Vector3(x, y);
        return o;
    }
}
