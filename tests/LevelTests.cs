/*
 * Drives the tutorial and first-level puzzle scripts through their public collision methods and
 * through relay components that forward hits to them, then advances simulated time and checks
 * doors, splats, blocks, forcefields, sounds and camera shake. Builder methods create every
 * GameObject and AudioSource a script reads, so each test starts from a fully wired scene before
 * its first Engine.Step. Relays are attached with Relay<T>, which hands the collision script to
 * the relay under a field name. They are then struck with Shot objects whose tag decides whether
 * the hit counts. Timed checks bracket each movement, asserting one state just before an expected
 * finish and another just after it.
 */
using UnityEngine;
using Xunit;
using static Inspector;

public class LevelTests : World
{
    /// <summary>
    /// Creates a named object at a world position, optionally inactive; splat and hidden-forcefield
    /// objects start inactive so the tests can see the scripts switch them on.
    /// </summary>
    internal static GameObject Obj(string name, float x = 0f, float y = 0f, float z = 0f, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// Each call yields a separate AudioSource, so isPlaying on one script's sound cannot be
    /// confused with another's.
    /// </summary>
    internal static AudioSource Audio() => Add<AudioSource>("Audio");

    /// <summary>
    /// ForcefieldSound sits on the same object as a fresh AudioSource, which is the one Playing
    /// reads back through GetComponent.
    /// </summary>
    internal static ForcefieldSound FieldSound() => Audio().gameObject.AddComponent<ForcefieldSound>();

    /// <summary>
    /// Reports whether the AudioSource beside the given ForcefieldSound is playing.
    /// </summary>
    internal static bool Playing(ForcefieldSound sound) => sound.GetComponent<AudioSource>().isPlaying;

    /// <summary>
    /// Relays keep their target in a field called collisionScript unless another field name is
    /// passed; the relay's own object is named after its type.
    /// </summary>
    internal static T Relay<T>(Object collisionScript, string field = "collisionScript") where T : MonoBehaviour, new()
    {
        return Add<T>(typeof(T).Name).Set(field, collisionScript);
    }

    /// <summary>
    /// Start and end markers differ only where movement is checked: block 1 rises 4 units, block 2
    /// at x 5 drops 4, and the chest slides 3 along z; the two open-door transforms carry the 90°
    /// and 270° yaw the doors are expected to reach.
    /// </summary>
    static TutorialCollicionScript BuildTutorial()
    {
        TutorialCollicionScript t = Add<TutorialCollicionScript>("Tutorial");
        t.instantiateOne = Obj("Blue Door");
        t.instantiateOneSplat = Obj("Blue Splat", active: false);
        t.newRotation = Obj("Blue Door Open").transform;
        t.newRotation.rotation = Quaternion.Euler(0f, 90f, 0f);
        t.openingDoor = Audio();
        t.instantiateBlock1 = Obj("Block 1");
        t.block1Start = Obj("Block 1 Start");
        t.block1End = Obj("Block 1 End", 0f, 4f);
        t.instantiateBlock2 = Obj("Block 2", 5f);
        t.block2Start = Obj("Block 2 Start", 5f);
        t.block2End = Obj("Block 2 End", 5f, -4f);
        t.movingblocks = Audio();
        t.cameraShake = Add<CameraShake>("Camera");
        t.shakeDuration = 0.5f;
        t.shakeMagnitude = 0.3f;
        t.instantiateThree = Obj("Chest");
        t.instantiateThreeStart = Obj("Chest Start");
        t.instantiateThreeEnd = Obj("Chest End", 0f, 0f, 3f);
        t.instantiateThreeGate = Obj("Gate");
        t.chestAudio = Audio();
        t.instantiateFour = Obj("Yellow Door");
        t.instantiateFourSplat = Obj("Yellow Splat", active: false);
        t.newRotationYellow = Obj("Yellow Door Open").transform;
        t.newRotationYellow.rotation = Quaternion.Euler(0f, 270f, 0f);
        t.openingDoorYellow = Audio();
        return t;
    }

    [Fact]
    public void TutorialTargetsOpenDoorsShakeMoveBlocksAndChest()
    {
        TutorialCollicionScript t = BuildTutorial();
        // One step lets the scripts run their start-up code before any hit arrives.
        Engine.Step();
        GameObject bullet = Shot();
        // The hit must consume the bullet by deactivating it, show the blue splat and start the
        // door sound at once, before any time passes.
        Relay<TargetOne>(t).Hit(bullet);
        Assert.False(bullet.activeSelf);
        Assert.True(t.instantiateOneSplat.activeSelf && t.openingDoor.isPlaying);
        // After 1.1 s the door still has yaw 0 to three decimals; by 6.2 s in total it matches the
        // open transform's 90°, so the turn happens and finishes inside that window.
        Engine.Run(1.1f);
        Assert.Equal(0f, t.instantiateOne.transform.eulerAngles.y, 3);
        Engine.Run(5.1f);
        Assert.Equal(90f, t.instantiateOne.transform.eulerAngles.y, 0);

        Relay<TargetTwo>(t).Hit(Shot());
        Assert.True(t.movingblocks.isPlaying);
        // One step is enough for the shake to displace the camera; after 0.6 s, longer than the
        // 0.5 s shakeDuration, it must be back at exactly zero.
        Engine.Step();
        Assert.True(t.cameraShake.transform.localPosition != Vector3.zero);
        Engine.Run(0.6f);
        Assert.True(t.cameraShake.transform.localPosition == Vector3.zero);
        // With the earlier 0.6 s, 6.2 s have passed, by which both blocks must be within 0.01 of
        // their end markers.
        Engine.Run(5.6f);
        Assert.True(Vector3.Distance(t.instantiateBlock1.transform.position, new Vector3(0f, 4f, 0f)) < 0.01f);
        Assert.True(Vector3.Distance(t.instantiateBlock2.transform.position, new Vector3(5f, -4f, 0f)) < 0.01f);

        // The gate disappears at once while the chest slides to z 3 over the next 5 seconds.
        Relay<TargetThree>(t).Hit(Shot());
        Assert.False(t.instantiateThreeGate.activeSelf);
        Assert.True(t.chestAudio.isPlaying);
        Engine.Run(5f);
        Assert.Equal(3f, t.instantiateThree.transform.position.z, 2);

        Relay<TargetFour>(t).Hit(Shot());
        Assert.True(t.instantiateFourSplat.activeSelf && t.openingDoorYellow.isPlaying);
        // The yellow door reaches the 270° of its open transform within 6.2 s.
        Engine.Run(6.2f);
        Assert.Equal(270f, t.instantiateFour.transform.eulerAngles.y, 0);
    }

    [Fact]
    public void TutorialDoorsOpenOnceBlocksMoveOnlyFromRestAndRelaysTakeTheirColour()
    {
        TutorialCollicionScript t = BuildTutorial();
        Engine.Step();
        // CollisionOne is called twice with the sound stopped in between; the sound staying silent
        // shows the second call does nothing once the door has opened. The yellow door is checked
        // the same way with CollisionFour.
        t.CollisionOne();
        t.openingDoor.Stop();
        t.CollisionOne();
        t.CollisionFour();
        t.openingDoorYellow.Stop();
        t.CollisionFour();
        Assert.False(t.openingDoor.isPlaying || t.openingDoorYellow.isPlaying);

        // Two seconds into the block move, a second CollisionTwo still starts the sound but must
        // not change the path: by 6.2 s block 1 sits at its end y of 4. Only when called at rest
        // does a third call send it back to y 0.
        t.CollisionTwo();
        Engine.Run(2f);
        t.movingblocks.Stop();
        t.CollisionTwo();
        Assert.True(t.movingblocks.isPlaying);
        Engine.Run(4.2f);
        Assert.Equal(4f, t.instantiateBlock1.transform.position.y, 2);
        t.CollisionTwo();
        Engine.Run(6.2f);
        Assert.Equal(0f, t.instantiateBlock1.transform.position.y, 2);

        // After a repeated CollisionThree a second later the gate is expected active, while the
        // chest still completes its slide to z 3.
        t.CollisionThree();
        Engine.Run(1f);
        t.CollisionThree();
        Assert.True(t.instantiateThreeGate.activeSelf);
        Engine.Run(5f);
        Assert.Equal(3f, t.instantiateThree.transform.position.z, 2);

        // Tags decide whether a relay reacts: a Player-tagged object on TargetOne and a red bullet
        // on the blue relay BT1_Tutotial must both stay active, so neither hit was consumed.
        GameObject player = Shot("Player");
        Relay<TargetOne>(t).Hit(player);
        GameObject wrong = Shot("Red Bullet");
        // The four coloured relays are built in the same order as colours, so relays[i] is struck
        // with the bullet of its own colour.
        Component[] relays = { Relay<BT1_Tutotial>(t), Relay<RT1_Tutorial>(t), Relay<WT1_Tutorial>(t), Relay<YT1_Tutorial>(t) };
        relays[0].Hit(wrong);
        Assert.True(player.activeSelf && wrong.activeSelf);
        // Both sounds are stopped first so the final assertion can only pass if the coloured
        // relays started them again.
        t.movingblocks.Stop();
        t.chestAudio.Stop();
        string[] colours = { "Blue Bullet", "Red Bullet", "White Bullet", "Yellow Bullet" };
        for (int i = 0; i < relays.Length; i++)
        {
            GameObject bullet = Shot(colours[i]);
            relays[i].Hit(bullet);
            Assert.False(bullet.activeSelf);
        }
        Assert.True(t.movingblocks.isPlaying && t.chestAudio.isPlaying);
        Assert.False(t.instantiateThreeGate.activeSelf);
    }

    /// <summary>
    /// Target3FF starts hidden so the test can see it switched on; the stairs end 5 units up, the
    /// bounce plate's end point is at x 6 and the blocks' end point at z 8. instantiateFour is set
    /// by name through Set and later recovered with GameObject.Find on "Glass Door".
    /// </summary>
    static CollisionScript BuildLevel1()
    {
        CollisionScript c = Add<CollisionScript>("Level 1");
        c.Target2FF = Obj("Target 2 Forcefield");
        c.Target3FF = Obj("Target 3 Forcefield", active: false);
        c.Target2FFSound = FieldSound();
        c.Target3FFSound = FieldSound();
        c.Target3Surround = Obj("Target 3 Surround");
        c.Target1FF = Obj("Target 1 Forcefield");
        c.Target3SurroundSound = FieldSound();
        c.Target1FFSound = FieldSound();
        c.Target4FF = Obj("Target 4 Forcefield");
        c.Target4FFSound = FieldSound();
        c.instantiateOne = Obj("Stairs");
        c.instantiateOneSplat = Obj("Yellow Splat", active: false);
        c.instantiateOneLocation = Obj("Stairs End", 0f, 5f);
        c.cameraShake = Add<CameraShake>("Camera");
        c.shakeDuration = 0.5f;
        c.shakeMagnitude = 0.2f;
        c.stairs = Audio();
        c.instantiateTwo = Add<MoveBouncePlateL1>("Bounce Plate");
        c.instantiateTwo.endPoint = Obj("Bounce Plate End", 6f).transform;
        c.instantiateTwoSplat = Obj("Blue Splat", active: false);
        c.audio2 = Audio();
        c.instantiateThreeSplat = Obj("Red Splat", active: false);
        c.nextTargetForcefield = Obj("Next Forcefield");
        c.nextTargetForcefieldSound = FieldSound();
        c.blocks = Add<L1MoveBlocks>("Blocks");
        c.blocks.endpoint = Obj("Blocks End", 0f, 0f, 8f).transform;
        c.blocks.audioSource = Audio();
        c.Set("instantiateFour", Obj("Glass Door"));
        c.glassDoorAudio = Audio();
        return c;
    }

    [Fact]
    public void Level1TargetsToggleForcefieldsMoveStairsPlateAndBlocksAndOpenTheGlassDoor()
    {
        CollisionScript c = BuildLevel1();
        Engine.Step();
        // The three numbered targets form a chain: each hit hides forcefields, the first also
        // shows Target3FF, and every affected forcefield sound starts.
        Relay<L1Target1>(c).Hit(Shot());
        Assert.False(c.Target2FF.activeSelf);
        Assert.True(c.Target3FF.activeSelf && Playing(c.Target2FFSound) && Playing(c.Target3FFSound));
        Relay<L1Target2>(c).Hit(Shot());
        Assert.False(c.Target3Surround.activeSelf || c.Target1FF.activeSelf);
        Assert.True(Playing(c.Target3SurroundSound) && Playing(c.Target1FFSound));
        Relay<L1Target3>(c).Hit(Shot());
        Assert.False(c.Target4FF.activeSelf);
        Assert.True(Playing(c.Target4FFSound));

        Relay<YT1_Lvl1>(c).Hit(Shot());
        Assert.True(c.instantiateOneSplat.activeSelf && c.stairs.isPlaying);
        // The step after the yellow relay shows the stairs hit also shakes the camera.
        Engine.Step();
        Assert.True(c.cameraShake.transform.localPosition != Vector3.zero);
        Relay<BT1_Lvl1>(c).Hit(Shot());
        Assert.True(c.instantiateTwoSplat.activeSelf && c.audio2.isPlaying);
        GameObject bullet = Shot();
        // This bullet is kept so the test can check that the red relay deactivates it as the next
        // forcefield drops.
        Relay<RT1_Lvl1>(c).Hit(bullet);
        Assert.False(bullet.activeSelf || c.nextTargetForcefield.activeSelf);
        Assert.True(c.instantiateThreeSplat.activeSelf && Playing(c.nextTargetForcefieldSound));
        // Five seconds is enough for the stairs to reach y 5, the shake to end, the plate to
        // arrive within 0.1 of x 6 with movePlate cleared, and the blocks to sit exactly at z 8
        // with their sound playing.
        Engine.Run(5f);
        Assert.Equal(5f, c.instantiateOne.transform.position.y, 1);
        Assert.True(c.cameraShake.transform.localPosition == Vector3.zero);
        Assert.InRange(c.instantiateTwo.transform.position.x, 5.9f, 6f);
        Assert.False(c.instantiateTwo.movePlate);
        Assert.Equal(8f, c.blocks.transform.position.z);
        Assert.True(c.blocks.audioSource.isPlaying);

        GameObject door = GameObject.Find("Glass Door");
        // OT1_Lvl1 reacts to enter and exit rather than Hit: an orange bullet hides the glass door
        // and starts its sound, and the door returns between 3.9 and 4.1 s later.
        OT1_Lvl1 orange = Relay<OT1_Lvl1>(c);
        orange.Enter(Shot("OrangeBullet"));
        Assert.False(door.activeSelf);
        Assert.True(c.glassDoorAudio.isPlaying);
        Engine.Run(3.9f);
        Assert.False(door.activeSelf);
        Engine.Run(0.2f);
        Assert.True(door.activeSelf);

        // A player standing in the trigger keeps the door hidden well past that 4 s window, and
        // the door comes back as soon as the player exits.
        GameObject player = Shot("Player");
        orange.Enter(player);
        Engine.Run(5f);
        Assert.False(door.activeSelf);
        orange.Exit(player);
        Assert.True(door.activeSelf);
    }

    [Fact]
    public void Target7SwapsBlockSetsOnlyFromRestAndPausePlayDrivesThePlatform()
    {
        // Set 1 moves up 3 from y 0, and set 2, placed at x 10, moves down 3.
        L1SwitchBlocks blocks = Add<L1SwitchBlocks>("Switch Blocks");
        blocks.blockset1 = Obj("Set 1");
        blocks.blockset2 = Obj("Set 2", 10f);
        blocks.set1start = Obj("Set 1 Start").transform;
        blocks.set1end = Obj("Set 1 End", 0f, 3f).transform;
        blocks.set2start = Obj("Set 2 Start", 10f).transform;
        blocks.set2end = Obj("Set 2 End", 10f, -3f).transform;
        blocks.splashAudio = Audio();
        L1Target7 target = Add<L1Target7>("Target 7");
        target.L1SwitchBlocks = blocks;
        target.pausePlayTarget1 = Obj("Pause Play 1");
        target.pausePlayTarget2 = Obj("Pause Play 2");
        target.pausePlayTarget1Audio = FieldSound();
        target.pausePlayTarget2Audio = FieldSound();
        Engine.Step();

        // The hit hides both pause-play targets and plays their forcefield sounds, and the block
        // swap starts after a delay: at 0.15 s there is no splash and set 1 has not moved, while
        // by 0.3 s the splash plays and set 1 is partway, between y 0.5 and 2.5.
        target.Hit(Shot());
        Assert.False(target.pausePlayTarget1.activeSelf || target.pausePlayTarget2.activeSelf);
        Assert.True(Playing(target.pausePlayTarget1Audio) && Playing(target.pausePlayTarget2Audio));
        Engine.Run(0.15f);
        Assert.False(blocks.splashAudio.isPlaying);
        Assert.Equal(0f, blocks.blockset1.transform.position.y);
        Engine.Run(0.15f);
        Assert.True(blocks.splashAudio.isPlaying);
        Assert.InRange(blocks.blockset1.transform.position.y, 0.5f, 2.5f);
        // MoveBlocks called while the sets are still moving is ignored, so 3.5 s later they have
        // finished the first swap at y 3 and y -3; the next call, made at rest, brings set 1 back
        // to 0.
        blocks.MoveBlocks();
        Engine.Run(3.5f);
        Assert.Equal(3f, blocks.blockset1.transform.position.y, 2);
        Assert.Equal(-3f, blocks.blockset2.transform.position.y, 2);
        blocks.MoveBlocks();
        Engine.Run(3.5f);
        Assert.Equal(0f, blocks.blockset1.transform.position.y, 2);

        // The platform starts at Point B's x of 0, and Point A lies at x 2.
        PausePlayPlatform platform = Add<PausePlayPlatform>("Platform");
        platform.points = new[] { Obj("Point A", 2f).transform, Obj("Point B").transform };
        platform.movingAudio = Audio();
        CallPausePlay call = Add<CallPausePlay>("Pause Play Target");
        call.platform = platform;
        // Without a hit the platform stays put for a full second.
        Engine.Run(1f);
        Assert.Equal(0f, platform.transform.position.x);
        call.Hit(Shot());
        // After 0.9 s x is 1.8, that is 0.9 × 2; by 1.5 s it has turned at Point A and sits
        // between 0.8 and 0.9 on its way back.
        Engine.Run(0.9f);
        Assert.Equal(1.8f, platform.transform.position.x, 3);
        Assert.True(platform.movingAudio.isPlaying);
        Engine.Run(0.6f);
        Assert.InRange(platform.transform.position.x, 0.8f, 0.9f);
        // A second hit pauses the platform: x stays fixed for a full second and the moving sound
        // stops.
        call.Hit(Shot());
        float x = platform.transform.position.x;
        Engine.Run(1f);
        Assert.Equal(x, platform.transform.position.x);
        Assert.False(platform.movingAudio.isPlaying);
    }
}
