/*
 * Runs each level's behaviour script inside its own level. Play resets the prefs, reopens the
 * scene, opens the numbered level and returns the one live script of type T. Tests then advance
 * time with "wait" and simulate collisions and trigger entries between named objects with "hit"
 * and "enter". Afterwards they check enabled flags, positions and spawned clones. Most timings are
 * bracketed from both sides, with one wait just before and one just after the expected moment, so
 * a timer that fires early or late fails.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each level's mechanic, run in its level of the example's scene.</summary>
public class LevelTests
{
    /// <summary>
    /// Single throws unless exactly one live object carries T. Clearing the prefs first lets tests
    /// call Play twice in a row and start each run from first-launch defaults.
    /// </summary>
    static T Play<T>(int level) where T : MonoBehaviour
    {
        PlayerPrefs.DeleteAll();
        Program.Open();
        Program.Do("click LevelSelect " + level);
        return PlayerLoop.Objects().Select(g => g.GetComponent<T>()).Single(script => script != null);
    }

    static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Do(command);
    }

    /// <summary>
    /// Unity names instantiated copies after their source with a "(Clone)" suffix, so this finds
    /// only spawned objects and not the originals.
    /// </summary>
    static GameObject[] Clones(string name) => PlayerLoop.Objects().Where(g => g.name == name + "(Clone)").ToArray();

    /// <summary>
    /// A finished game shows the game-over panel, hides the pause button and labels the level.
    /// </summary>
    static void AssertGameOver(int level)
    {
        GameManager gm = GameManager.instance;
        Assert.True(gm.Gameoverpanel.activeSelf && !gm.pausebtn.activeSelf);
        Assert.Equal("Level " + level, gm.levelnogameover.text);
    }

    [Fact]
    public void Color22GivesTheCameraItsBackgroundAtStart()
    {
        var script = Play<Color22>(22);
        Assert.Equal(script.col, Camera.main.backgroundColor);
    }

    [Fact]
    public void CamerasizeSetsTheOrthographicProjectionOfItsSizeAndAspect()
    {
        // An orthographic projection has m11 = 1/size and m00 = 1/(size × aspect). So m11 = 0.2
        // gives size 5, and m00 = 0.15 gives aspect 0.2/0.15 ≈ 1.33.
        Play<camerasize>(6);
        Matrix4x4 projection = Camera.main.projectionMatrix;
        Assert.Equal(0.15f, projection.m00, 4);
        Assert.Equal(0.2f, projection.m11, 4);
        Assert.Equal(-1.0006f, projection.m23, 4);
    }

    [Fact]
    public void TheGlassStopsItsAnimatorAndTurnsOverAfterSixToElevenSeconds()
    {
        // The glass is still animating at 5.9 s and has stopped by 11.1 s, by which point its up
        // vector points down.
        var glass = Play<Glassscript>(2);
        Do("wait 5.9");
        Assert.True(glass.GetComponent<Animator>().enabled);
        Do("wait 5.2");
        Assert.False(glass.GetComponent<Animator>().enabled);
        Assert.Equal(-1, glass.transform.up.y, 3);
    }

    [Fact]
    public void Level54SwitchesEachPartOnAtItsTime()
    {
        // Right turns on by 1.5 s, left by 2.5 s and the effector by 3.5 s, each one only after
        // the previous.
        var level = Play<level54>(54);
        Do("wait 1.5");
        Assert.Equal((true, false, false), (level.right.enabled, level.left.enabled, level.effector2D.enabled));
        Do("wait 1");
        Assert.Equal((true, true, false), (level.right.enabled, level.left.enabled, level.effector2D.enabled));
        Do("wait 1");
        Assert.True(level.effector2D.enabled);
    }

    [Fact]
    public void Level55PutsTheJellyOnAPointAndShowsTheJelliesAtTheirTimes()
    {
        var level = Play<level55>(55);
        // The jelly starts at the position of one of the level's points.
        Assert.Contains(level.orig_jelluy.transform.position, level.points.Select(p => p.position));
        Do("wait 1.5");
        Assert.Equal((true, false), (level.jelly_1.activeSelf, level.jelly_2.activeSelf));
        Do("wait 1.3");
        Assert.False(level.orig_jelluy.activeSelf);
        Do("wait 1.5");
        Assert.True(level.jelly_4.activeSelf);
        Do("wait 2.5");
        Assert.True(level.orig_jelluy.activeSelf);
    }

    [Fact]
    public void AKnifeHittingTheJarHidesItsThirdChildAndSpawnsTheParticleThere()
    {
        Play<level56>(56);
        // The part is fetched before the hit because it is deactivated afterwards.
        Transform part = GameObject.Find("jar").transform.GetChild(2);
        Do("hit knife jar");
        Assert.False(part.gameObject.activeSelf);
        Assert.Equal(part.position, Clones("particlepreab").Single().transform.position);
    }

    [Fact]
    public void Level60PlacesTheJelliesThenABubbleEnteringPopsIt()
    {
        var level = Play<level60>(60);
        var order = level.jellies.Select(j => j.transform.position.x).ToArray();
        // The x positions come out as one of three fixed arrangements, and the first jelly starts
        // hidden until 2 s.
        Assert.Contains(order, new[] { new[] { 2f, 0, -2 }, new[] { 0f, 2, -2 }, new[] { -2f, 2, 0 } });
        Assert.False(level.jellies[0].activeSelf);
        Do("wait 2");
        Assert.True(level.jellies.All(j => j.activeSelf));

        Do("enter bubble level60");
        // A bubble entering the level removes the bubble and the extra jar, and spawns one prefb
        // at (0, 3).
        Assert.False(GameObject.Find("bubble") != null || level.extrajarobj.activeSelf);
        Assert.Equal(new Vector3(0, 3), Clones("prefb").Single().transform.position);
    }

    [Fact]
    public void Level66IsLostAtTheCountdownsEndUnlessTheBallHitABubble()
    {
        var ball = Play<level66>(66);
        // With no contact there is still no game over at 4 s, and a contact with the bubble
        // prevents it even 3.1 s later.
        Do("wait 4");
        Assert.False(GameManager.instance.Gameoverpanel.activeSelf);
        Do("hit ball bubble");
        Assert.True(ball.animator.enabled);
        Assert.False(ball.sprite.enabled || ball.GetComponent<SpriteRenderer>().enabled || ball.collider2Ds.Any(c => c.enabled));
        Do("wait 3.1");
        Assert.False(GameManager.instance.Gameoverpanel.activeSelf);

        Play<level66>(66);
        // Contact with anything other than the bubble starts a countdown: no game over at 2.9 s
        // after it, and game over by 3.1 s.
        Do("hit ball animator", "wait 2.9");
        Assert.False(GameManager.instance.Gameoverpanel.activeSelf);
        Do("wait 0.2");
        AssertGameOver(66);
    }

    [Fact]
    public void Level80PutsTheJellyInTheGlassAwayFromTheJar()
    {
        foreach (var (jarX, glass) in new[] { (-1f, 3f), (1f, -3f) })
        {
            var level = Play<level80>(80);
            // A jar at negative x puts the jelly in the glass at x = 3, and a jar at positive x
            // puts it at x = −3. Either way it appears between 2.9 and 3.1 s.
            level.jar.transform.position = new Vector3(jarX, 0);
            Do("wait 2.9");
            Assert.False(level.jelly.activeSelf);
            Do("wait 0.2");
            Assert.True(level.jelly.activeSelf);
            Assert.Equal(glass, level.jelly.transform.position.x);
        }
    }

    [Fact]
    public void Level87SwapsTheFakeJellyForTheRealOneOnContact()
    {
        var level = Play<level87>(87);
        Assert.True(level.text.activeSelf && level.realjelly.activeSelf == false);
        Do("hit level87 text");
        Assert.True(level.realjelly.activeSelf && !level.fakewjelly.activeSelf);
        Assert.Equal(new Vector3(1, 2), level.realjelly.transform.position);
    }

    [Fact]
    public void Level94StartsTheAnimatorStopsTheEffectorAndShowsTheJellyWhenTimeRunsOut()
    {
        var level = Play<level94>(94);
        Do("wait 2.9");
        Assert.Equal((false, true, false), (level.animator.enabled, level.suf.enabled, level.jelly.activeSelf));
        Do("wait 0.2");
        Assert.Equal((true, false, true), (level.animator.enabled, level.suf.enabled, level.jelly.activeSelf));
    }

    [Fact]
    public void TheFishTurnsTowardThePlayerAndSwimsForwardInThePlane()
    {
        var fish = Play<fish24level>(24);
        // Starting off the z = 0 plane checks that the fish is flattened back onto it while it
        // turns and moves into positive x and y.
        fish.transform.position = new Vector3(0, 0, 3);
        Do("wait 0.5");
        Vector3 up = fish.transform.up;
        Assert.True(up.x > 0.2f && up.y > 0);
        Assert.Equal(0, fish.transform.position.z);
        Assert.True(fish.transform.position.x > 0 && fish.transform.position.y > 0);
    }

    [Fact]
    public void AJellyEnteringAGlassComesBackThereWhenTheGlassesTurn()
    {
        // The entering jelly is hidden right away. The glasses start turning between 1.9 and 2.1
        // s, and by 6.1 s the jelly is back at (1, −2) with every glass upside down.
        var glass = Play<fourglases>(3);
        Do("enter jelly fourglases");
        Assert.False(glass.jelly.activeSelf);
        Do("wait 1.9");
        Assert.False(glass.anim.enabled);
        Do("wait 0.2");
        Assert.True(glass.anim.enabled);
        Do("wait 4");
        Assert.Equal((true, new Vector3(1, -2)), (glass.jelly.activeSelf, glass.jelly.transform.position));
        Assert.All(glass.glasses, g => Assert.Equal(-1, g.transform.up.y, 3));
    }

    [Fact]
    public void Level22SpawnsPrefabsAtItsPointsUntilTheJellyShows()
    {
        var rain = Play<instaiaefor22>(22);
        Do("wait 2.9");
        GameObject[] drops = Clones("prefab0").Concat(Clones("prefab1")).Concat(Clones("prefab2")).ToArray();
        // Between 6 and 31 drops of the three prefabs exist at 2.9 s, each at one of the spawn
        // points. The jelly shows between 2.9 and 5.1 s.
        Assert.InRange(drops.Length, 6, 31);
        Assert.All(drops, d => Assert.Contains(d.transform.position, rain.points.Select(p => p.position)));
        Assert.False(rain.jelly.activeSelf);
        Do("wait 2.2");
        Assert.True(rain.jelly.activeSelf);
    }

    [Fact]
    public void AKnifeHittingTheJarByCollisionOrTriggerEndsTheGame()
    {
        foreach (string contact in new[] { "hit knife jar", "enter jar knife" })
        {
            Play<knifehitjar_51>(51);
            // Both objects are looked up before the contact because GameObject.Find does not
            // return objects once they are inactive.
            GameObject jar = GameObject.Find("jar"), marker = GameObject.FindWithTag("instantscript");
            Do(contact);
            Assert.False(jar.activeSelf || marker.activeSelf);
            Assert.Equal(new Vector3(0, 2), Clones("particlepreab").Single().transform.position);
            // The game-over panel waits about a second after the jar breaks instead of opening at
            // once.
            Assert.False(GameManager.instance.Gameoverpanel.activeSelf);
            Do("wait 1");
            AssertGameOver(51);
        }
    }

    [Fact]
    public void PlaneContactsSpawnBubblesAndFinalBringsTheJellyOnlyToHello()
    {
        var hello = Play<planecolliders>(4);
        Do("enter plane hello");
        Assert.Equal(("bubble", new Vector3(-2, 1)), (Clones("prefb").Single().tag, Clones("prefb").Single().transform.position));
        // Renaming shows that "final" always spawns a bubble but brings in the jelly only when the
        // entering object is named hello.
        hello.name = "other";
        Do("enter final other");
        Assert.Equal(2, Clones("prefb").Length);
        Assert.False(hello.jelly.activeSelf);
        hello.name = "hello";
        Do("enter final hello");
        Assert.True(hello.jelly.activeSelf);
        Assert.Equal(new Vector3(2, -3), hello.jelly.transform.position);
    }

    [Fact]
    public void RotaterSpinsAboutZAtItsSpeedAndNotWhilePaused()
    {
        var spinner = Play<rotater>(1);
        Vector3 before = spinner.transform.up;
        Do("wait 1");
        // One second maps up (x, y) to (−y, x), a 90° counterclockwise turn, so the speed is 90°
        // per second. While paused the rotation does not change.
        Assert.Equal(-before.y, spinner.transform.up.x, 3);
        Assert.Equal(before.x, spinner.transform.up.y, 3);
        before = spinner.transform.up;
        Do("click Pause", "wait 1");
        Assert.Equal(before, spinner.transform.up);
    }

    [Fact]
    public void SimpleInstantiateShowsTheJellyWhenTheTimerRunsOut()
    {
        // The jelly stays hidden at 2.9 s and shows by 3.1 s.
        var timer = Play<simpleinstantiatescript>(5);
        Do("wait 2.9");
        Assert.False(timer.jelly.activeSelf);
        Do("wait 0.2");
        Assert.True(timer.jelly.activeSelf);
    }
}
