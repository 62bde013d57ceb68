/*
 * Builds small scenes from bare GameObjects, fills their fields the way the Inspector would, then
 * drives them with collision and trigger messages and with Engine.Step and Engine.Run, asserting
 * on the state that results. Each test derives from World, so it starts in an empty world. Time
 * moves only through those engine calls, so timer checks compare fields against Time.time right
 * after them. The static builders create the pieces the tests repeat: colour sides of swap panels,
 * turrets aimed at a player, and a disabled player body with an Animator.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Inspector;
using static LevelTests;

public class FlowTests : World
{
    /// <summary>
    /// Builds one colour's side with one panel for each of the fields one to eight. Each panel is
    /// tagged with the colour and gets its children in the order Front, Back (inactive), then an
    /// audio object, so child 0 and child 1 are what the win test reads to see a panel flip.
    /// </summary>
    static SideCheck Side(string colour)
    {
        SideCheck side = Add<SideCheck>(colour + " Side");
        foreach (string field in new[] { "one", "two", "three", "four", "five", "six", "seven", "eight" })
        {
            SwapPanel panel = Add<SwapPanel>(colour + " Panel");
            panel.tag = colour;
            Obj("Front").transform.parent = panel.transform;
            Obj("Back", active: false).transform.parent = panel.transform;
            Audio().transform.parent = panel.transform;
            side.Set(field, panel);
        }
        return side;
    }

    /// <summary>
    /// Lists the eight panels in field order, so index 0 is the panel in field one.
    /// </summary>
    static SwapPanel[] Panels(SideCheck s) => new[] { s.one, s.two, s.three, s.four, s.five, s.six, s.seven, s.eight };

    /// <summary>
    /// Builds a turret aimed at the given player, with a gravity-free bullet prefab, a muzzle, a
    /// head named Head and a fire rate of 2, which the win test expects to space shots half a
    /// second apart.
    /// </summary>
    static EnemyTurretController Turret(GameObject player)
    {
        EnemyTurretController turret = Add<EnemyTurretController>("Turret");
        GameObject bullet = Shot("EnemyBullet");
        bullet.AddComponent<Rigidbody>().useGravity = false;
        turret.Set("player", player).Set("bulletPosition", Obj("Muzzle").transform).Set("bullet", bullet).Set("turretHead", Obj("Head"));
        turret.fireRate = 2f;
        turret.shootSound = Audio();
        return turret;
    }

    [Fact]
    public void FourCorrectSidesWinOnceAndTurretsFireAtThePlayerInRange()
    {
        GameObject player = Shot("Player");
        // The player sits 10 units along +z from the turret head at the origin, so a turret facing
        // it should have a forward of exactly (0,0,1).
        player.transform.position = new Vector3(0f, 0f, 10f);
        GameWin win = Add<GameWin>();
        string[] colours = { "Red", "Blue", "Yellow", "Orange" };
        SideCheck[] sides = { Side("Red"), Side("Blue"), Side("Yellow"), Side("Orange") };
        win.one = sides[0];
        win.two = sides[1];
        win.three = sides[2];
        win.four = sides[3];
        win.enemy1 = Turret(player);
        // enemy2 and enemy3 hold the same turret object.
        win.enemy2 = win.enemy3 = Turret(player);
        win.endParticle = Obj("End Particle", active: false);
        win.endDoor = Obj("Exit Door");
        // The exit door's collider starts disabled; after the win the test expects it enabled.
        win.endDoor.AddComponent<BoxCollider>().enabled = false;
        win.winAudio = Audio();
        win.EnemyHead = Obj("Enemy Head");
        Engine.Step();

        win.enemy1.Enter(player);
        Engine.Step();
        Assert.True(win.enemy1.shootSound.isPlaying);
        Assert.True(GameObject.Find("Head").transform.forward == new Vector3(0f, 0f, 1f));
        Assert.NotNull(GameObject.Find("EnemyBullet(Clone)"));
        // With fireRate 2, nextFire is 0.5 s past the current time right after a shot. After
        // Run(0.5) it is again 0.5 s ahead, which shows the turret fired once more while the
        // player stayed in range.
        Assert.Equal(Time.time + 0.5f, win.enemy1.nextFire, 4);
        Engine.Run(0.5f);
        Assert.Equal(Time.time + 0.5f, win.enemy1.nextFire, 4);
        // Once the player leaves, a full second passes with no shot, so nextFire falls behind
        // Time.time.
        win.enemy1.Exit(player);
        Engine.Run(1f);
        Assert.True(win.enemy1.nextFire < Time.time);

        // A Red bullet on a Blue panel is deactivated without marking the panel correct, and a hit
        // by the player neither marks the panel nor deactivates the player.
        SwapPanel first = Panels(sides[1])[0];
        GameObject wrong = Shot("RedBullet");
        first.Hit(wrong);
        first.Hit(player);
        Assert.False(wrong.activeSelf || first.correct || !player.activeSelf);
        // Solves the sides in order: each matching bullet hides Front (child 0) and shows Back
        // (child 1). After the step each side reports AllCorrect, and the win audio plays only
        // once the fourth side (s == 3) is done.
        for (int s = 0; s < 4; s++)
        {
            foreach (SwapPanel panel in Panels(sides[s]))
            {
                panel.Hit(Shot(colours[s] + "Bullet"));
                Assert.True(panel.correct && !panel.transform.GetChild(0).gameObject.activeSelf && panel.transform.GetChild(1).gameObject.activeSelf);
            }
            Engine.Step();
            Assert.True(sides[s].AllCorrect);
            Assert.Equal(s == 3, win.winAudio.isPlaying);
        }
        // The win stops the turrets, shows the end particle, enables the door's collider and gives
        // EnemyHead a Rigidbody moving at 15 along z.
        Assert.True(win.enemy1.stop && win.enemy2.stop && win.endParticle.activeSelf && win.endDoor.GetComponent<BoxCollider>().enabled);
        Assert.True(win.EnemyHead.GetComponent<Rigidbody>().velocity.z == 15f);
        // With the win audio stopped, a further hit on a solved panel and a returning player must
        // not replay the win or unflip the panel. The stopped turret no longer fires, so nextFire
        // stays behind Time.time.
        win.winAudio.Stop();
        first.Hit(Shot("BlueBullet"));
        win.enemy1.Enter(player);
        Engine.Run(1f);
        Assert.False(win.winAudio.isPlaying);
        Assert.True(first.transform.GetChild(1).gameObject.activeSelf);
        Assert.True(win.enemy1.nextFire < Time.time);
    }

    /// <summary>
    /// The health and respawn tests read isDead, levelEnd and animator.enabled from this body, so
    /// the Animator is wired in here.
    /// </summary>
    static PlayerMoveFPS Body()
    {
        PlayerMoveFPS body = Add<PlayerMoveFPS>("Player");
        body.animator = body.gameObject.AddComponent<Animator>();
        body.enabled = false;
        return body;
    }

    [Fact]
    public void EnemyBulletsCostIconsAndDeathFadesAndRespawnsWithFullHealth()
    {
        PlayerHealth health = Add<PlayerHealth>();
        health.health1 = Obj("Health 1");
        health.health2 = Obj("Health 2");
        health.health3 = Obj("Health 3");
        health.playerController = Body();
        health.Set("player", health.playerController.transform).Set("respawnPoint", Obj("Respawn", 0f, 2f).transform);
        health.audioSource = Audio();
        health.hit = Audio();
        health.fadePanel = Add<CanvasGroup>();
        // After the first step the fade panel is nearly opaque, and it is fully clear within one
        // second.
        Engine.Step();
        Assert.True(health.fadePanel.alpha > 0.9f);
        Engine.Run(1f);
        Assert.Equal(0f, health.fadePanel.alpha);

        // Moving the body away from the respawn point lets the respawn be checked by position. The
        // Bullet-tagged hit costs no icon: if it did, Health 1 would already be gone after the
        // second enemy bullet, yet the loop expects it active.
        health.playerController.transform.position = new Vector3(5f, 0f, 0f);
        health.Hit(Shot("Bullet"));
        GameObject[] icons = { health.health3, health.health2, health.health1 };
        // Icons go out in the order Health 3, Health 2, Health 1. The third enemy bullet kills the
        // player, starts the death audio and sets fadeIn.
        for (int i = 0; i < 3; i++)
        {
            health.Hit(Shot("EnemyBullet"));
            Assert.False(icons[i].activeSelf);
            Assert.Equal(i < 2, icons[2].activeSelf);
        }
        Assert.True(health.playerController.isDead && health.audioSource.isPlaying && health.fadeIn);
        // Respawn takes one second. At 0.9 s the player is still dead; at 1.0 s it is alive, all
        // three icons are back, and the body has moved from (5,0,0) to the respawn point at
        // (0,2,0).
        Engine.Run(0.9f);
        Assert.True(health.playerController.isDead);
        Engine.Run(0.1f);
        Assert.False(health.playerController.isDead);
        Assert.True(health.playerController.animator.enabled && icons[0].activeSelf && icons[1].activeSelf && icons[2].activeSelf);
        Assert.True(health.playerController.transform.position == new Vector3(0f, 2f, 0f));
        // Health is reset to full, so one more enemy bullet removes only Health 3.
        health.Hit(Shot("EnemyBullet"));
        Assert.False(icons[0].activeSelf);
        Assert.True(icons[1].activeSelf);
    }

    [Fact]
    public void KillZoneRespawnsFinishLoadsTheNextSceneAndCreditsRoll()
    {
        // Starts at build index 2, so the finish can be checked by the index rising to 3.
        SceneManager.LoadScene(2);
        Respawn respawn = Add<Respawn>("Kill Zone");
        respawn.playerController = Body();
        respawn.Set("player", respawn.playerController.transform).Set("respawnPoint", Obj("Checkpoint", 0f, 0f, 4f).transform);
        respawn.audioSource = Audio();
        respawn.fadePanel = Add<CanvasGroup>();
        Finish_Level1 finish = Add<Finish_Level1>("Finish");
        finish.endSound = Audio();
        finish.player = respawn.playerController;
        finish.respawn = respawn;
        GameObject player = Shot("Player");
        Engine.Run(1.1f);

        // Dropping to y = -30 and entering the kill zone kills the player, plays the sound and
        // starts the fade. One second later the body is at the checkpoint (0,0,4), alive, with the
        // panel fully opaque, and the panel clears over the next second.
        respawn.playerController.transform.position = new Vector3(0f, -30f, 0f);
        respawn.Enter(player);
        Assert.True(respawn.playerController.isDead && respawn.fadeIn && respawn.audioSource.isPlaying);
        Engine.Run(1f);
        Assert.True(respawn.playerController.transform.position == new Vector3(0f, 0f, 4f));
        Assert.False(respawn.playerController.isDead);
        Assert.Equal(1f, respawn.fadePanel.alpha, 3);
        Engine.Run(1f);
        Assert.Equal(0f, respawn.fadePanel.alpha, 3);

        // The finish kills the player and starts the fade. The scene is still index 2 at 1.9 s and
        // is index 3 by 2.1 s, so the load falls inside that window.
        finish.Enter(player);
        Assert.True(finish.endSound.isPlaying && finish.player.isDead && respawn.fadeIn);
        Engine.Run(1.9f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Engine.Run(0.2f);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);

        // The final finish sets levelEnd instead of killing the player, and it loads index 4
        // within 2.1 s.
        FinishLevelFinal final = Add<FinishLevelFinal>("Final");
        final.endSound = Audio();
        final.player = Body();
        final.respawn = Add<Respawn>();
        final.respawn.fadePanel = Add<CanvasGroup>();
        final.Enter(player);
        Assert.True(final.player.levelEnd && final.respawn.fadeIn);
        Engine.Run(2.1f);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);

        // The credits set Roll between 0.9 s and 1.1 s. Escape, pressed for one frame, returns to
        // index 0.
        CreditScene credits = Add<CreditScene>();
        credits.animator = Add<Animator>();
        Engine.Run(0.9f);
        Assert.False(credits.animator.GetBool("Roll"));
        Engine.Run(0.2f);
        Assert.True(credits.animator.GetBool("Roll"));
        Press(KeyCode.Escape);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);

        // Restart sends the game from scene 3 back to index 0.
        SceneManager.LoadScene(3);
        Add<Restart>().Enter(player);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        // The test assigns no animator to cancel. After CancelAnim, its animator field must point
        // to an Animator that is now disabled.
        CancelAnimation cancel = Add<Animator>().gameObject.AddComponent<CancelAnimation>();
        cancel.CancelAnim();
        Assert.False(cancel.animator.enabled);
    }

    [Fact]
    public void PropsCarryShuttleToggleSpawnRemoveFloatFollowAndSound()
    {
        GameObject player = Shot("Player");
        // The player stands at (0,1,0), and the platform's only point is 4 units along z.
        player.transform.position = new Vector3(0f, 1f, 0f);
        MovePlatform platform = Add<MovePlatform>();
        platform.player = player;
        platform.points = new[] { Obj("End", 0f, 0f, 4f).transform };
        platform.move = true;
        ParentPlayer parent = Add<ParentPlayer>();
        parent.player = player;
        Block2Move block = Add<Block2Move>();
        block.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        ToggleGameobjects pair = Add<ToggleGameobjects>();
        pair.obj1 = Obj("On");
        pair.obj2 = Obj("Off", active: false);
        ToggleTarget arrows = Audio().gameObject.AddComponent<ToggleTarget>();
        Obj("Left").transform.parent = Obj("Right").transform.parent = arrows.transform;
        redTargetCol1 red = Add<redTargetCol1>();
        red.groundSound = Audio();
        red.Set("Create1", Obj("Small Pop Up Block Coloured")).Set("Create2", Obj("Block")).Set("spawnCreate1", Obj("Spawn 1", 0f, 5f).transform).Set("spawnCreate2", Obj("Spawn 2").transform);
        WhiteTargetCollision white = Add<WhiteTargetCollision>();
        white.boxRemove = Audio();
        white.Set("toDestroy1", Obj("Box 1")).Set("toDestroy2", Obj("Box 2"));
        Yellow_Target_Col_1 yellow = Add<Yellow_Target_Col_1>();
        yellow.doorSound = Audio();
        yellow.Set("toDestroy", Obj("Yellow Door"));
        collisionScript whiteBox = Add<collisionScript>();
        whiteBox.tag = "White";
        whiteBox.Set("toDestroy", Obj("White Door"));
        Rigidbody floater = Add<Y>().gameObject.AddComponent<Rigidbody>();
        followPlayerTest follower = Add<followPlayerTest>();
        follower.gameObject.AddComponent<UnityEngine.AI.NavMeshAgent>();
        follower.target = player.transform;
        FallingBeamAudio beam = Add<FallingBeamAudio>();
        beam.Crack = Audio();
        beam.Thud = Audio();
        Engine.Step();

        // After one second on the platform the player has been carried halfway, to z = 2. After it
        // leaves both the platform and ParentPlayer, another second passes with the player
        // unparented and still at z = 2.
        platform.Enter(player);
        Engine.Run(1f);
        Assert.True(player.transform.position == new Vector3(0f, 1f, 2f));
        platform.Exit(player);
        parent.Enter(player);
        Assert.Same(parent.transform, player.transform.parent);
        parent.Exit(player);
        Engine.Run(1f);
        Assert.Null(player.transform.parent);
        Assert.Equal(2f, player.transform.position.z, 4);

        // The pair starts with On shown and Off hidden. The result matches exactly one swap, and
        // two swaps would restore the start, so the Player-tagged hit must leave the pair alone
        // and only the untagged hit swaps it.
        pair.Hit(Shot("Player"));
        pair.Hit(Shot());
        arrows.Hit(Shot());
        Assert.True(!pair.obj1.activeSelf && pair.obj2.activeSelf && arrows.transform.GetChild(0).gameObject.activeSelf && !arrows.transform.GetChild(1).gameObject.activeSelf);
        // A Red hit plays the ground sound and spawns a copy of the first block at Spawn 1, at
        // height 5.
        red.Hit(Shot("Red"));
        Assert.True(red.groundSound.isPlaying && GameObject.Find("Small Pop Up Block Coloured(Clone)").transform.position.y == 5f);
        // After half a second, Box 1 is gone but Box 2 remains. The Blue hit and then the Yellow
        // hit leave Yellow Door in place, and the White-tagged box has lost White Door.
        white.Hit(Shot("White"));
        yellow.Hit(Shot("Blue"));
        yellow.Hit(Shot("Yellow"));
        whiteBox.Hit(Shot("White"));
        Engine.Run(0.5f);
        Assert.True(GameObject.Find("Box 1") == null && GameObject.Find("White Door") == null && GameObject.Find("Box 2") != null);
        Assert.NotNull(GameObject.Find("Yellow Door"));
        beam.PlayCrack();
        beam.PlayThud();
        Assert.True(beam.Crack.isPlaying && beam.Thud.isPlaying);

        // After three more seconds the rotated block sits between x = -9.5 and -9.4. The Rigidbody
        // next to Y is rising at more than 9 despite a gravity of -9.81, and the follower has
        // matched the player's z.
        Engine.Run(3f);
        Assert.InRange(block.transform.position.x, -9.5f, -9.4f);
        Assert.True(floater.velocity.y > 9f);
        Assert.Equal(player.transform.position.z, follower.transform.position.z, 3);
    }
}
