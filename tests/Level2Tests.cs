/*
 * Wires the level 2 controller, its numbered targets and three number panels by hand, then hits
 * them with bullets and advances time to check platforms, forcefields, splats, sounds and the
 * number stairs. Each test starts in an empty world. A number target built here shows its digit on
 * a child panel, and the tests read those panels to follow counting, wrapping and locking.
 */
using UnityEngine;
using Xunit;
using static Inspector;
using static LevelTests;

public class Level2Tests : World
{
    /// <summary>
    /// Builds a number target on an audio object with seven child panels. Digits 0 to 4 are shown
    /// by children 2 to 6, and child 1 is the panel the first test checks once the puzzle is
    /// solved.
    /// </summary>
    static NumberTargetController Number(int start, int correct)
    {
        NumberTargetController number = Audio().gameObject.AddComponent<NumberTargetController>();
        for (int i = 0; i < 7; i++)
        {
            Obj("Panel " + i).transform.parent = number.transform;
        }
        number.startNumber = start;
        number.correctNumber = correct;
        return number;
    }

    /// <summary>
    /// Digit d is child d + 2, so digit 4 is child 6, the last panel.
    /// </summary>
    static bool Shows(NumberTargetController number, int digit) => number.transform.GetChild(digit + 2).gameObject.activeSelf;

    [Fact]
    public void Level2TargetsDrivePlatformsForcefieldsAndTheNumberStairs()
    {
        Level2CollisionScript l = Add<Level2CollisionScript>("Level 2");
        l.platformAudio = Audio();
        // Platform 1 is at x = 0 and Platform 2 at x = 10, and each has an end point 5 units
        // higher that the test expects it to reach.
        l.platform1 = Obj("Platform 1");
        l.platform2 = Obj("Platform 2", 10f);
        l.platform1Start = Obj("Platform 1 Start").transform;
        l.platform1End = Obj("Platform 1 End", 0f, 5f).transform;
        l.platform2Start = Obj("Platform 2 Start", 10f).transform;
        l.platform2End = Obj("Platform 2 End", 10f, 5f).transform;
        l.forcefield2 = Add<ForcefieldRotate2L2>();
        l.mainForcefield = Add<ForcefieldRotateL2>();
        l.forcefield10 = Obj("Forcefield 10");
        l.stairs = Obj("Stairs");
        l.endPoint = Obj("Stairs End", 0f, 0f, 6f).transform;
        l.T175Audio = Audio();
        MovePlatform platform = Add<MovePlatform>();
        platform.points = new[] { Obj("Point", 3f).transform };
        platform.MPaudio = Audio();
        L2Target1 one = Relay<L2Target1>(l);
        one.platform = platform;
        // Pairs of start and correct digits: 0→1 needs one hit, 3→0 needs two (3→4, then a wrap to
        // 0), and 1→2 needs one. The loop below hits the targets exactly those numbers of times.
        NumberTargetController[] numbers = { Number(0, 1), Number(3, 0), Number(1, 2) };
        L2NumberTarget sequence = Add<L2NumberTarget>();
        sequence.Level2CollisionScript = l;
        sequence.numberOne = numbers[0];
        sequence.numberTwo = numbers[1];
        sequence.numberThree = numbers[2];
        Engine.Step();

        // Target 1 starts the platform and its audio. Targets 3, 6 and 10 follow, and the Orange
        // bullet on target 10 hides Forcefield 10 at once.
        one.Hit(Shot());
        Assert.True(platform.move && l.platformAudio.isPlaying);
        Relay<L2Target3>(l).Hit(Shot());
        Relay<L2Target6>(l).Hit(Shot());
        Relay<L2Target10>(l, "Level2CollisionScript").Hit(Shot("OrangeBullet"));
        Assert.False(l.forcefield10.activeSelf);
        // After one second the platform has moved 2 of the 3 units toward its point at x = 3, and
        // forcefield 2 has turned to 30 degrees. By 2.1 s Forcefield 10 is back and both platforms
        // have risen to y = 5.
        Engine.Run(1f);
        Assert.Equal(2f, platform.transform.position.x, 3);
        Assert.True(platform.MPaudio.isPlaying);
        Assert.Equal(30f, l.forcefield2.transform.localEulerAngles.x, 1);
        Engine.Run(1.1f);
        Assert.True(l.forcefield10.activeSelf);
        Assert.Equal(5f, l.platform1.transform.position.y, 1);
        Assert.Equal(5f, l.platform2.transform.position.y, 1);

        foreach (int number in new[] { 0, 1, 1, 2 })
        {
            numbers[number].Hit(Shot());
        }
        // Once all three show their correct digits, each shows child 1 with its digit 0 and digit
        // 2 panels hidden. The T175 audio plays, and within five seconds the stairs reach their
        // end at z = 6.
        Engine.Step();
        Assert.All(numbers, n => Assert.True(n.transform.GetChild(1).gameObject.activeSelf && !Shows(n, 0) && !Shows(n, 2)));
        Assert.True(l.T175Audio.isPlaying);
        Engine.Run(5f);
        Assert.Equal(6f, l.stairs.transform.position.z, 2);
    }

    [Fact]
    public void NumberTargetCountsWrapsIgnoresOrangeAndPlayerAndLocks()
    {
        // Starts at 3, with 0 as the correct digit.
        NumberTargetController number = Number(3, 0);
        Engine.Step();
        Assert.True(Shows(number, 3));
        GameObject player = Shot("Player");
        // A player hit is ignored and leaves the player active. An Orange bullet is deactivated
        // without changing the digit, and the target's audio is playing afterward.
        number.Hit(player);
        GameObject orange = Shot("OrangeBullet");
        number.Hit(orange);
        Assert.True(player.activeSelf && !orange.activeSelf && Shows(number, 3));
        Assert.True(number.GetComponent<AudioSource>().isPlaying);

        // Plain hits count 3 → 4 → 0, wrapping after 4. correct is true only while the target
        // shows 0, so a further hit to 1 clears it.
        number.Hit(Shot());
        Assert.True(Shows(number, 4) && !number.correct);
        number.Hit(Shot());
        Assert.True(Shows(number, 0) && !Shows(number, 4) && number.correct);
        number.Hit(Shot());
        Assert.False(number.correct);

        // After Correct() the target is locked: a late bullet is still deactivated, but the digit
        // does not advance to 2 and no sound plays.
        number.Correct();
        number.GetComponent<AudioSource>().Stop();
        GameObject late = Shot();
        number.Hit(late);
        Assert.False(late.activeSelf || Shows(number, 2) || number.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TogglesOnceOnlyAndSceneCalledTargetsStickyBulletsAndMainTargetSound()
    {
        Level2CollisionScript l = Add<Level2CollisionScript>();
        l.forcefield2 = Add<ForcefieldRotate2L2>();
        l.mainForcefield = Add<ForcefieldRotateL2>();
        l.forcefield11 = Obj("Forcefield 11");
        l.splat4 = Obj("Splat 4", active: false);
        l.T18FF = Obj("Forcefield 18");
        l.splat185 = Obj("Splat 18.5");
        l.T18FFSound = Audio();
        L2Target2 toggle = Relay<L2Target2>(l);
        toggle.toRemove = Obj("Forcefield 2");
        toggle.forcefieldSound = FieldSound();
        L2Target4 once = Relay<L2Target4>(l);
        once.forcefieldWall = Obj("Wall");
        once.T2T4audio = Audio();
        L2Target18 eighteen = Relay<L2Target18>(l);
        l.splat2 = Obj("Splat 2", active: false);
        l.splat8 = Obj("Splat 8", active: false);
        l.animator = Add<Animator>();
        l.beam1 = Obj("Beam 1");
        l.beam2 = Obj("Beam 2");
        l.splat16 = Obj("Splat 16", active: false);
        l.toRemove16 = Obj("Remove 16");
        l.splat18 = Obj("Splat 18", active: false);
        l.animator18 = Add<Animator>();
        StickTarget stick = Audio().gameObject.AddComponent<StickTarget>();
        MainTargetAudio main = Audio().gameObject.AddComponent<MainTargetAudio>();
        Rigidbody body = Add<OrangeBulletCollision>().gameObject.AddComponent<Rigidbody>();
        Engine.Step();

        // TargetSix and TargetSeven leave the main forcefield rotating and forcefield 2 stopped.
        l.TargetSix();
        l.TargetSeven();
        Assert.True(l.mainForcefield.canRotate && !l.forcefield2.canRotate);
        // Target 2 toggles Forcefield 2: the first hit hides it, and the second shows it again and
        // plays its sound.
        toggle.Hit(Shot());
        Assert.False(toggle.toRemove.activeSelf);
        toggle.Hit(Shot());
        Assert.True(Playing(toggle.forcefieldSound) && toggle.toRemove.activeSelf);
        // A Red Bullet on target 11 leaves Forcefield 11 standing.
        Relay<L2Target11>(l, "Level2CollisionScript").Hit(Shot("Red Bullet"));
        Assert.True(l.forcefield11.activeSelf);

        // Targets 4 and 18 act only once. After their first hits, a second bullet on target 4
        // stays active, and a re-shown Forcefield 18 survives a second hit on target 18.
        once.Hit(Shot());
        eighteen.Hit(Shot());
        Assert.True(!once.forcefieldWall.activeSelf && l.splat4.activeSelf && once.T2T4audio.isPlaying && !l.T18FF.activeSelf && l.T18FFSound.isPlaying);
        GameObject second = Shot();
        once.Hit(second);
        l.T18FF.SetActive(true);
        eighteen.Hit(Shot());
        Assert.True(second.activeSelf && l.T18FF.activeSelf);

        // TargetNine toggles both beams: they are hidden after the first call and shown after the
        // second.
        l.TargetTwo();
        l.TargetEight4();
        l.TargetNine();
        Assert.True(l.splat2.activeSelf && l.splat8.activeSelf && l.animator.GetBool("Fall") && !l.beam1.activeSelf && !l.beam2.activeSelf);
        l.TargetNine();
        Assert.True(l.beam1.activeSelf && l.beam2.activeSelf);
        Relay<L2Target16>(l).Hit(Shot());
        Assert.True(l.splat16.activeSelf && !l.toRemove16.activeSelf);
        // Target 18.5 ignores the player, which stays active. A bullet shows Splat 18 and sets
        // Fall on animator18.
        GameObject player = Shot("Player");
        L2Target185 fall = Relay<L2Target185>(l, "Level2CollisionScript");
        fall.Hit(player);
        fall.Hit(Shot());
        Assert.True(player.activeSelf && l.splat18.activeSelf && l.animator18.GetBool("Fall"));

        // The stick target sounds only for an Orange bullet, and the main target does not sound
        // for the player. After its first sound the main target stays silent on later hits, and
        // the body with the Orange bullet collision turns kinematic when hit.
        stick.Hit(Shot());
        main.Hit(Shot("Player"));
        Assert.False(stick.GetComponent<AudioSource>().isPlaying || main.GetComponent<AudioSource>().isPlaying);
        stick.Hit(Shot("OrangeBullet"));
        main.Hit(Shot());
        body.Hit(Shot());
        Assert.True(stick.GetComponent<AudioSource>().isPlaying && main.GetComponent<AudioSource>().isPlaying && body.isKinematic);
        main.GetComponent<AudioSource>().Stop();
        main.Hit(Shot());
        Assert.False(main.GetComponent<AudioSource>().isPlaying);
    }
}
