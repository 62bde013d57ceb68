/*
 * Tests the player scripts: two character controllers, a state-machine controller, two mouse-look
 * cameras, the aiming rig, weapon firing and cycling, colour pickups, the audio manager and a
 * colour-switching gun. Helpers build colliders on fixed layers, child transforms for ground
 * checks and weapon rays, and bullets without gravity so their velocities can be compared exactly.
 * Each test sets input with Input.SetAxis, SetButton, SetKey or Press, then steps or runs the
 * engine and compares positions, animator flags and object states. Expected distances are speeds
 * times elapsed seconds, and the expected values that divide by 60 treat each step as one sixtieth
 * of a second.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using Xunit;
using static Inspector;

public class PlayerTests : World
{
    /// <summary>
    /// Ground masks use layer 8 and weapon masks layer 9, so moving an object from one layer to the
    /// other changes which check sees it.
    /// </summary>
    const int Ground = 8;
    const int WeaponWall = 9;

    static GameObject Box(string name, int layer, Vector3 position, Vector3 scale)
    {
        GameObject box = new GameObject(name) { layer = layer };
        box.AddComponent<BoxCollider>();
        box.transform.position = position;
        box.transform.localScale = scale;
        return box;
    }

    /// <summary>
    /// A box 100 tall centred at y -50 has its top face at y 0.
    /// </summary>
    static void Floor() => Box("Ground", Ground, new Vector3(0f, -50f, 0f), new Vector3(1000f, 100f, 1000f));

    static Transform Child(Component parent, string name, Vector3 localPosition)
    {
        Transform child = new GameObject(name).transform;
        child.parent = parent.transform;
        child.localPosition = localPosition;
        return child;
    }

    /// <summary>
    /// A player at y 1 whose ground check, one unit below, touches a deep ground box whose top is at y 0.
    /// </summary>
    static PlayerMoveFPS BuildPlayer()
    {
        Floor();
        PlayerMoveFPS player = Add<PlayerMoveFPS>("Player");
        player.transform.position = new Vector3(0f, 1f, 0f);
        // controller and weaponMask are set by name through Set; the mask needs an explicit
        // LayerMask cast to match the field's type.
        player.Set("controller", player.gameObject.AddComponent<CharacterController>());
        player.animator = player.gameObject.AddComponent<Animator>();
        player.groundCheckPosition = Child(player, "Ground Check", new Vector3(0f, -1f, 0f));
        player.groundLayerMask = 1 << Ground;
        player.weaponRayLocation = Child(player, "Weapon Ray", new Vector3(0f, 0.5f, 0f));
        player.Set("weaponMask", (LayerMask)(1 << WeaponWall));
        player.footstepSoundLeft = player.gameObject.AddComponent<AudioSource>();
        player.runFootstepRight = player.gameObject.AddComponent<AudioSource>();
        return player;
    }

    [Fact]
    public void PlayerWalksSprintsJumpsLandsAndLiftsTheWeaponOnlyNearAWall()
    {
        PlayerMoveFPS player = BuildPlayer();
        // One second at full forward axis moves 9 units; another second of sprint adds 12,
        // reaching z 21.
        Input.SetAxis("Vertical", 1f);
        Engine.Run(1f);
        Assert.Equal(9f, player.transform.position.z, 1);
        Assert.False(player.animator.GetBool("IsRunning"));

        Input.SetButton("Sprint", true);
        Engine.Run(1f);
        Assert.Equal(21f, player.transform.position.z, 1);
        Assert.True(player.animator.GetBool("IsRunning"));
        player.PlayRunRight();
        Assert.True(player.runFootstepRight.isPlaying);

        Input.SetButton("Sprint", false);
        Input.SetAxis("Vertical", 0f);
        float start = player.transform.position.y;
        Input.SetButton("Jump", true);
        float peak = start;
        // 72 frames, 1.2 s, is long enough for the jump to rise 2.7 to 3.1 units and land back at
        // exactly the start height. Clamping with the running peak as the minimum keeps the
        // highest y seen so far.
        for (int frame = 0; frame < 72; frame++)
        {
            Engine.Step();
            peak = Mathf.Clamp(player.transform.position.y, peak, float.MaxValue);
        }
        Assert.InRange(peak - start, 2.7f, 3.1f);
        Assert.Equal(start, player.transform.position.y);

        // The wall is 1 deep, so its near face is half a unit closer than its centre; centres 3.1
        // and 2.9 ahead bracket the range at which the weapon lifts. Moving the wall to the ground
        // layer takes it out of weaponMask, and the lift flag clears.
        GameObject wall = Box("Wall", WeaponWall, new Vector3(0f, 0f, player.transform.position.z + 3.1f), new Vector3(10f, 100f, 1f));
        Engine.Step();
        Assert.False(player.animator.GetBool("LiftWeapon"));
        wall.transform.position = new Vector3(0f, 0f, player.transform.position.z + 2.9f);
        Engine.Step();
        Assert.True(player.animator.GetBool("LiftWeapon"));
        wall.layer = Ground;
        Engine.Step();
        Assert.False(player.animator.GetBool("LiftWeapon"));
    }

    [Fact]
    public void AirborneSpeedIsJumpSpeedJumpNeedsGroundAndDeathOrLevelEndStopMoves()
    {
        PlayerMoveFPS player = BuildPlayer();
        // Starting at y 50 keeps the player airborne for the whole second: sprint and jump are
        // held, yet x advances only 8, the running flag stays off and a footstep call makes no
        // sound.
        player.transform.position = new Vector3(0f, 50f, 0f);
        Input.SetAxis("Horizontal", 1f);
        Input.SetButton("Sprint", true);
        Input.SetButton("Jump", true);
        Engine.Run(1f);
        Assert.Equal(8f, player.transform.position.x, 1);
        Assert.True(player.transform.position.y < 50f);
        Assert.False(player.animator.GetBool("IsRunning"));
        player.PlayFootstepLeft();
        Assert.False(player.footstepSoundLeft.isPlaying);

        // Death stops horizontal movement but not falling, and switches the animator off; levelEnd
        // then freezes the position entirely.
        player.isDead = true;
        player.transform.position = new Vector3(0f, 50f, 0f);
        Input.SetAxis("Vertical", 1f);
        Engine.Run(0.5f);
        Assert.Equal(0f, player.transform.position.z);
        Assert.True(player.transform.position.y < 49f);
        Assert.False(player.animator.enabled);

        player.levelEnd = true;
        Vector3 frozen = player.transform.position;
        Engine.Run(0.5f);
        Assert.True(player.transform.position == frozen);
    }

    [Fact]
    public void PlayerMovementWalksSprintsAndJumps()
    {
        // playerMovement walks at 14 units per second and sprints at 22, so two seconds give 14 +
        // 22 = 36.
        Floor();
        playerMovement player = Add<playerMovement>("Player");
        player.transform.position = new Vector3(0f, 1f, 0f);
        player.controller = player.gameObject.AddComponent<CharacterController>();
        player.groundCheck = Child(player, "Ground Check", new Vector3(0f, -1f, 0f));
        player.groundMask = 1 << Ground;
        Input.SetAxis("Vertical", 1f);
        Engine.Run(1f);
        Assert.Equal(14f, player.transform.position.z, 1);
        Input.SetButton("Sprint", true);
        Engine.Run(1f);
        Assert.Equal(36f, player.transform.position.z, 1);

        float before = player.transform.position.y;
        Input.SetButton("Jump", true);
        Engine.Step();
        // The first jump frame's rise is (15 - 25/60) / 60 ≈ 0.243, read as a jump speed of 15
        // reduced by one frame of gravity 25, then applied for one 1/60 s step.
        Assert.Equal((15f - 25f / 60f) / 60f, player.transform.position.y - before, 3);
    }

    static MoveStateManager BuildStatePlayer()
    {
        Floor();
        GameObject body = new GameObject("Player");
        body.transform.position = new Vector3(0f, 1f, 0f);
        body.AddComponent<CharacterController>();
        body.AddComponent<Animator>();
        MoveStateManager move = body.AddComponent<MoveStateManager>();
        // Private fields are set by name; the weapon ray is public.
        move.Set("groundCheckPosition", Child(move, "Ground Check", new Vector3(0f, -1f, 0f)));
        move.Set("groundMask", (LayerMask)(1 << Ground));
        move.Set("weaponMask", (LayerMask)(1 << WeaponWall));
        move.weaponRayLocation = Child(move, "Weapon Ray", new Vector3(0f, 0.5f, 0f));
        return move;
    }

    [Fact]
    public void StatesGoFromIdleToWalkingToRunningAndBackAndJump()
    {
        MoveStateManager move = BuildStatePlayer();
        Engine.Step();
        // The state machine starts in the idle state.
        Assert.IsType<IdleState>(move.currentState);

        Input.SetAxis("Vertical", 1f);
        Engine.Run(1f);
        Assert.IsType<WalkingState>(move.currentState);
        Assert.True(move.anim.GetBool("Walking"));
        // 14 × 58 / 60 ≈ 13.53: walking at 14 units per second for only 58 of the 60 frames, as if
        // motion starts two frames late while the state changes.
        Assert.Equal(14f * 58f / 60f, move.transform.position.z, 1);

        Input.SetKey(KeyCode.LeftShift, true);
        float z = move.transform.position.z;
        Engine.Run(1f);
        Assert.IsType<RunningState>(move.currentState);
        // Running covers 22 units in a second, to the nearest unit.
        Assert.Equal(22f, move.transform.position.z - z, 0);

        // Releasing shift returns to walking, and releasing the axis returns to idle, each within
        // a single step.
        Input.SetKey(KeyCode.LeftShift, false);
        Engine.Step();
        Assert.IsType<WalkingState>(move.currentState);
        Assert.False(move.anim.GetBool("Running"));
        Input.SetAxis("Vertical", 0f);
        Engine.Step();
        Assert.IsType<IdleState>(move.currentState);

        float y = move.transform.position.y;
        // Space with no move input still lifts the player more than 1 unit in 0.2 s.
        Input.SetKey(KeyCode.Space, true);
        Engine.Run(0.2f);
        Assert.True(move.transform.position.y > y + 1f);
    }

    [Fact]
    public void WeaponWallOrDeathForcesIdleAndStopsMovement()
    {
        MoveStateManager move = BuildStatePlayer();
        // A weapon-layer wall centred 2 units ahead stops movement before it starts: canMove is
        // false, the state idle and z still 0.
        GameObject wall = Box("Wall", WeaponWall, new Vector3(0f, 0f, 2f), new Vector3(10f, 100f, 1f));
        Input.SetAxis("Vertical", 1f);
        Engine.Run(0.5f);
        Assert.False(move.canMove);
        Assert.IsType<IdleState>(move.currentState);
        Assert.Equal(0f, move.transform.position.z);

        // Destroy takes effect at the end of the frame, so the wall is gone by the next step and
        // dead alone must keep the player still.
        Object.Destroy(wall);
        move.dead = true;
        Engine.Run(0.5f);
        Assert.False(move.canMove);
        Assert.Equal(0f, move.transform.position.z);

        // Clearing dead resumes walking, over 5 units in 0.5 s.
        move.dead = false;
        Engine.Run(0.5f);
        Assert.True(move.canMove);
        Assert.True(move.transform.position.z > 5f);
    }

    [Fact]
    public void MouseLookPitchesWithinClampsAndTurnsTheBody()
    {
        GameObject body = new GameObject("Player");
        PlayerLook look = Add<PlayerLook>("Camera");
        look.playerBody = body.transform;
        look.transform.parent = body.transform;
        MouseLook mouseLook = Add<MouseLook>("Other Camera");
        mouseLook.playerBody = new GameObject("Other Body").transform;

        // After one frame of this input PlayerLook is expected at 42.8° pitch and its body turned
        // 10° for a Mouse X of 6; MouseLook turns its own body the same 10° and points straight
        // down, forward y -1.
        Input.SetAxis("Mouse Y", -60f);
        Input.SetAxis("Mouse X", 6f);
        Engine.Step();
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Equal(42.8f, look.transform.localEulerAngles.x, 2);
        Assert.Equal(10f, body.transform.eulerAngles.y, 2);
        Assert.Equal(10f, mouseLook.playerBody.eulerAngles.y, 2);
        Assert.Equal(-1f, mouseLook.transform.forward.y, 3);

        // Reversing Mouse Y for 0.05 s takes the pitch to -28.9°, which localEulerAngles reports
        // as 360 - 28.9, and MouseLook to straight up.
        Input.SetAxis("Mouse Y", 60f);
        Engine.Run(0.05f);
        Assert.Equal(360f - 28.9f, look.transform.localEulerAngles.x, 2);
        Assert.Equal(1f, mouseLook.transform.forward.y, 3);
    }

    [Fact]
    public void AimEasesToTheHitTurnsInLateUpdateAndQSwapsShoulder()
    {
        // The MainCamera tag makes this camera Camera.main. The target on layer 10 is 1 deep and
        // centred at z 10.5, so its near face is at z 10.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        Box("Target", 10, new Vector3(0f, 0f, 10.5f), new Vector3(5f, 5f, 1f));
        AimStateManager aimState = Add<AimStateManager>("Player");
        Transform follow = Child(aimState, "Follow", new Vector3(0.6f, 1.5f, 0f));
        Transform aim = new GameObject("Aim").transform;
        aimState.Set("cameraFollowPosition", follow).Set("aimPosition", aim).Set("aimMask", (LayerMask)(1 << 10));
        aimState.pauseMenu = Add<PauseMenu>("Pause");
        aimState.pauseMenu.gameObject.SetActive(false);
        Input.SetAxis("Mouse X", 10f);
        Input.SetAxis("Mouse Y", 50f);
        Engine.Step();
        // The aim point eases toward the hit at z 10 instead of jumping: one 1/60 s step covers
        // 5/60 of the way, about 0.833, and two more seconds bring it to 10.
        Assert.Equal(10f * 5f / 60f, aim.position.z, 3);
        // Four frames in all of Mouse X 10 turn the body 40°, 10 per frame, and Mouse Y 50 leaves
        // the follow point at 80° pitch.
        Engine.Run(0.05f);
        Assert.Equal(40f, aimState.transform.eulerAngles.y, 2);
        Assert.Equal(80f, follow.localEulerAngles.x, 2);
        Input.SetAxis("Mouse X", 0f);
        Input.SetAxis("Mouse Y", 0f);
        Engine.Run(2f);
        Assert.Equal(10f, aim.position.z, 2);

        // Q moves the follow point to the other shoulder, x 0.6 to -0.6, within a second.
        Press(KeyCode.Q);
        Engine.Run(1f);
        Assert.Equal(-0.6f, follow.localPosition.x, 2);

        // While gameIsPaused is set, neither mouse turning nor Q changes anything.
        aimState.pauseMenu.gameIsPaused = true;
        Input.SetAxis("Mouse X", 10f);
        Press(KeyCode.Q);
        Engine.Run(0.5f);
        Assert.Equal(40f, aimState.transform.eulerAngles.y, 2);
        Assert.Equal(-0.6f, follow.localPosition.x, 2);
    }

    static GameObject Bullet(string tag)
    {
        GameObject bullet = Shot(tag);
        // Gravity is off so a bullet's velocity stays exactly as the firing script set it.
        bullet.AddComponent<Rigidbody>().useGravity = false;
        return bullet;
    }

    static AudioManager BuildAudio()
    {
        AudioManager audio = Add<AudioManager>("Audio Manager");
        audio.BGMusic = audio.gameObject.AddComponent<AudioSource>();
        audio.sfxAudioMixer = new AudioMixerGroup();
        // Five sounds, each with its own clip and a volume of 0.5.
        audio.bulletSound = Enumerable.Range(0, 5).Select(i => new Sound { name = "Shot " + i, clip = new AudioClip(), volume = 0.5f }).ToArray();
        return audio;
    }

    static GameObject[] Objects(params string[] names)
    {
        return names.Select(name => new GameObject(name)).ToArray();
    }

    /// <summary>
    /// The starting lists hold two guns, two bullets and two HUD icons; the orange and yellow guns
    /// start inactive and join only through pickups. The muzzle at (1, 2, 3) faces +x after its 90°
    /// yaw.
    /// </summary>
    static WeaponAndBullet BuildWeapons(AudioManager audio)
    {
        WeaponAndBullet weapons = Add<WeaponAndBullet>("Player");
        weapons.pauseMenu = Add<PauseMenu>("Pause");
        weapons.pauseMenu.gameObject.SetActive(false);
        weapons.Set("Weapons", Objects("Blue Gun", "Red Gun").ToList());
        weapons.Set("Bullets", new List<GameObject> { Bullet("Blue Bullet"), Bullet("Red Bullet") });
        weapons.Set("HUDcolour", Objects("Blue HUD", "Red HUD").ToList());
        GameObject[] added = Objects("Orange Gun", "Yellow Gun");
        added[0].SetActive(false);
        added[1].SetActive(false);
        weapons.Set("orangeWeapon", added[0]).Set("orangeBullet", Bullet("OrangeBullet")).Set("orangeHud", new GameObject("Orange HUD"));
        weapons.Set("yellowWeapon", added[1]).Set("yellowBullet", Bullet("Yellow Bullet")).Set("YellowHud", new GameObject("Yellow HUD"));
        Transform muzzle = new GameObject("Muzzle").transform;
        muzzle.position = new Vector3(1f, 2f, 3f);
        muzzle.rotation = Quaternion.Euler(0f, 90f, 0f);
        weapons.Set("bulletSpawnPos", muzzle);
        return weapons;
    }

    /// <summary>
    /// Reads a private list by reflection, so the test sees the same instances the script changes.
    /// </summary>
    static List<GameObject> List(WeaponAndBullet weapons, string field)
    {
        return (List<GameObject>)typeof(WeaponAndBullet).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(weapons);
    }

    [Fact]
    public void ClickFiresTheCurrentBulletAndECyclesWeaponsAndIcons()
    {
        AudioManager audio = BuildAudio();
        WeaponAndBullet weapons = BuildWeapons(audio);
        List<GameObject> guns = List(weapons, "Weapons");
        List<GameObject> icons = List(weapons, "HUDcolour");
        Engine.Step();
        Assert.True(guns[0].activeSelf);
        Assert.False(guns[1].activeSelf);
        // The selected gun's HUD icon is scaled to 100 and the others to 80.
        Assert.True(icons[0].transform.localScale == new Vector3(100f, 100f, 100f));

        Press(KeyCode.Mouse0);
        // The clone starts one 1/60 s step of its velocity past the muzzle, 18 along +x for blue,
        // plays one of the bullet sounds, and is destroyed between 3.9 and 4 s after firing.
        GameObject shot = GameObject.Find("Blue Bullet(Clone)");
        Assert.True(shot.transform.position == new Vector3(1f, 2f, 3f) + shot.GetComponent<Rigidbody>().velocity / 60f);
        Assert.True(shot.GetComponent<Rigidbody>().velocity == new Vector3(18f, 0f, 0f));
        Assert.Contains(audio.bulletSound, s => s.source.isPlaying);
        Engine.Run(3.9f);
        Assert.True(shot != null);
        Engine.Run(0.1f);
        Assert.True(shot == null);

        // E moves to the next gun and icon; red bullets fly at 30, and a second E wraps back to
        // blue.
        Press(KeyCode.E);
        Assert.False(guns[0].activeSelf);
        Assert.True(guns[1].activeSelf);
        Assert.True(icons[0].transform.localScale == new Vector3(80f, 80f, 80f));
        Assert.True(icons[1].transform.localScale == new Vector3(100f, 100f, 100f));
        Press(KeyCode.Mouse0);
        Assert.True(GameObject.Find("Red Bullet(Clone)").GetComponent<Rigidbody>().velocity == new Vector3(30f, 0f, 0f));
        Press(KeyCode.E);
        Assert.True(guns[0].activeSelf);
        Assert.False(guns[1].activeSelf);

        // While paused, neither firing nor switching has any effect.
        weapons.pauseMenu.Pause();
        Press(KeyCode.Mouse0);
        Press(KeyCode.E);
        Assert.Null(GameObject.Find("Blue Bullet(Clone)"));
        Assert.True(guns[0].activeSelf);
    }

    [Fact]
    public void PickupsAddTheirWeaponBulletAndIcon()
    {
        WeaponAndBullet weapons = BuildWeapons(BuildAudio());
        OrangePowerup orange = Add<OrangePowerup>("Orange Pickup");
        GameObject orangeHUD = new GameObject("Orange HUD Panel");
        orangeHUD.SetActive(false);
        Animator animator = Add<Animator>();
        orange.pickup = Add<AudioSource>();
        orange.Set("playerWeaponScripts", weapons).Set("orangeHUD", orangeHUD).Set("animator", animator);
        YellowPowerup yellow = Add<YellowPowerup>("Yellow Pickup");
        yellow.pickup = Add<AudioSource>();
        yellow.Set("playerWeaponScripts", weapons).Set("yellowHUD", new GameObject("Yellow HUD Panel")).Set("animator", animator);
        Engine.Step();

        // A pickup ignores anything not tagged Player.
        orange.Enter(Shot());
        Assert.True(orange.gameObject.activeSelf);
        GameObject player = Shot("Player");
        // Yellow is taken first, then orange, so from blue three presses of E reach orange at
        // index 3, where the orange bullet flies at 30.
        yellow.Enter(player);
        orange.Enter(player);
        Assert.True(orange.pickup.isPlaying && yellow.pickup.isPlaying);
        Assert.True(orangeHUD.activeSelf);
        Assert.True(animator.GetBool("Orange") && animator.GetBool("Yellow"));
        Assert.False(orange.gameObject.activeSelf || yellow.gameObject.activeSelf);
        Assert.True(List(weapons, "HUDcolour")[3].activeSelf);

        Press(KeyCode.E);
        Press(KeyCode.E);
        Press(KeyCode.E);
        Press(KeyCode.Mouse0);
        Assert.True(GameObject.Find("OrangeBullet(Clone)").GetComponent<Rigidbody>().velocity == new Vector3(30f, 0f, 0f));

        // weapons.Set returns the component, so the white HUD is stored on weapons and that same
        // object is given to the white pickup. After Hit and one step the pickup has been
        // destroyed and the HUD shown.
        WhitePowerup white = Add<WhitePowerup>("White Pickup");
        white.pickup = Add<AudioSource>();
        GameObject whiteHud = new GameObject("White HUD");
        whiteHud.SetActive(false);
        white.Set("playerWeaponScripts", weapons.Set("whiteHud", whiteHud));
        white.Hit(player);
        Engine.Step();
        Assert.True(white.pickup.isPlaying);
        Assert.True(white == null && whiteHud.activeSelf);
    }

    [Fact]
    public void AudioManagerKeepsItsFirstInstanceAndGivesEachSoundASource()
    {
        AudioManager first = BuildAudio();
        // Start plays the background music and gives every sound an AudioSource with its clip,
        // volume and effects mixer group; five distinct sources for five sounds.
        Engine.Step();
        Assert.True(first.BGMusic.isPlaying);
        Assert.All(first.bulletSound, s => Assert.True(s.source.clip == s.clip && s.source.volume == 0.5f && s.source.outputAudioMixerGroup == first.sfxAudioMixer));
        Assert.Equal(5, first.bulletSound.Select(s => s.source).Distinct().Count());

        // After a scene load the first manager survives, a second one built in the new scene is
        // destroyed within 0.1 s, and the static instance stays the first.
        SceneManager.LoadScene(1);
        AudioManager second = BuildAudio();
        Engine.Run(0.1f);
        Assert.True(first != null);
        Assert.True(second == null);
        Assert.Same(first, AudioManager.instance);
    }

    [Fact]
    public void SwitchColourCyclesGunsWithWhiteOnlyAfterItsPickupAndShootFiresThatColour()
    {
        GameObject[] guns = Objects("Red", "Blue", "Yellow", "White");
        Switch_Colour gun = Add<Switch_Colour>("Gun");
        gun.Set("red", guns[0]).Set("blue", guns[1]).Set("yellow", guns[2]).Set("white", guns[3]);
        whitePowerupCol1 pickup = Add<whitePowerupCol1>("Player");
        pickup.audioSource = Add<AudioSource>();
        pickup.Set("gun", gun.gameObject);
        Shoot shoot = Add<Shoot>("Shooter");
        shoot.Set("gun", gun.gameObject);
        shoot.bulletSpawnP = new GameObject("Spawn").transform;
        shoot.bullets = new[] { "Red", "Blue", "Yellow", "White" }.Select(c => Bullet(c + " Bullet")).ToList();
        BuildAudio();
        Engine.Step();

        // Each switch press moves to the next index, skipping white until it is picked up: blue,
        // yellow, red, then after the pickup blue, yellow, white, red.
        int[] order = { 1, 2, 0, 1, 2, 3, 0 };
        for (int i = 0; i < order.Length; i++)
        {
            // The pickup arrives as a controller-collider message from an object tagged
            // WhitePowerUp; its sound plays and the power-up is gone one step later.
            if (i == 3)
            {
                GameObject powerUp = Shot("WhitePowerUp");
                pickup.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit(powerUp.AddComponent<BoxCollider>()));
                Assert.True(pickup.audioSource.isPlaying);
                Engine.Step();
                Assert.True(powerUp == null);
            }
            // Down and up on separate steps give exactly one press per loop.
            Input.SetButton("Switch", true);
            Engine.Step();
            Input.SetButton("Switch", false);
            Engine.Step();
            Assert.Equal(order[i], gun.currentWeapon);
            Assert.Equal(new[] { order[i] }, Enumerable.Range(0, 4).Where(g => guns[g].activeSelf));
        }

        // The gun ends on red, and the spawn point has no rotation, so the red bullet flies along
        // +z at 10.
        Press(KeyCode.Mouse0);
        Assert.True(GameObject.Find("Red Bullet(Clone)").GetComponent<Rigidbody>().velocity == new Vector3(0f, 0f, 10f));
    }
}
