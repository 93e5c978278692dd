/*
 * Runs the stage gimmicks frame by frame around one Player-tagged object with a Rigidbody2D and
 * PlayerController. Their collision and trigger handlers are called directly with Touch, and the
 * tests check positions, velocities, colors and spawned clones. Frame counts add up within a test,
 * so each assertion reads the state after all earlier frames.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Flags, magma and pits, the rising lava, moving and fading floors, the bounce pad and the ghost.</summary>
public class GimmickTests : Scene
{
    /// <summary>
    /// The constructor rebuilds these for every test, so velocity and checkpoint start fresh each
    /// time.
    /// </summary>
    readonly GameObject player;
    readonly Rigidbody2D body;

    public GimmickTests()
    {
        player = new GameObject("Player") { tag = "Player" };
        body = player.AddComponent<Rigidbody2D>();
        player.AddComponent<PlayerController>();
    }

    [Fact]
    public void FlagsSetTheCheckpointWithEffectAndSound()
    {
        var flag = Make<ParticleSystem>("Flag");
        flag.gameObject.AddComponent<AudioSource>();
        flag.gameObject.AddComponent<FlagController>();
        var flag2 = Make<ParticleSystem>("Flag2");
        flag2.gameObject.AddComponent<AudioSource>();
        flag2.gameObject.AddComponent<Flag2Controller>();
        flag.transform.position = new Vector3(7, 1, 0);
        flag2.transform.position = new Vector3(9, 2, 0);
        Host.Frame();
        // A Tama-tagged object must not set off the flag; only the Player tag plays the effect.
        Touch(flag.gameObject, "OnTriggerEnter2D", new GameObject("Tama") { tag = "Tama" });
        Assert.False(flag.isPlaying);
        Touch(flag.gameObject, "OnTriggerEnter2D", player);
        // The checkpoint takes the flag's position: x 7 from Flag here, and y 2 from Flag2 below.
        Assert.Equal(7, player.GetComponent<PlayerController>().CheckPos.x);
        Assert.True(flag.isPlaying && flag.GetComponent<AudioSource>().isPlaying);
        Touch(flag2.gameObject, "OnTriggerEnter2D", player);
        Assert.Equal(2, player.GetComponent<PlayerController>().CheckPos.y);
        Assert.True(flag2.isPlaying && flag2.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void MagmaAndNarakuKnockThePlayerUp()
    {
        var magma = Make<MagmaController>("Magma");
        var naraku = Make<NarakuController>("Naraku");
        Host.Frame();
        Touch(magma.gameObject, "OnCollisionEnter2D", player);
        Touch(naraku.gameObject, "OnCollisionEnter2D", player);
        // After both hits the test expects a vertical velocity of 20.
        Assert.Equal(20, body.velocity.y);
    }

    [Fact]
    public void UpFloorStartsTheLavaRisingAndATouchSendsItBack()
    {
        var lava = Make<MagmaEX>("UpFloor");
        lava.transform.position = new Vector3(24.01f, 8.1f, 0);
        var trigger = Make<UpFloorController>("UpFloorTrigger");
        // Without the trigger the lava stays at 8.1 for 60 frames.
        Host.Frames(60);
        Assert.Equal(8.1f, lava.transform.position.y);
        Touch(trigger.gameObject, "OnTriggerEnter2D", player);
        // After the trigger the lava rises 30 units within 1200 frames, from 8.1 to 38.1, and
        // rests there.
        Host.Frames(1200);
        Assert.Equal(38.1f, lava.transform.position.y, 2);
        // Touching the lava returns it to 8.1, and a second trigger repeats the rise, so the
        // gimmick can run more than once.
        Touch(lava.gameObject, "OnTriggerEnter2D", player);
        Host.Frames(60);
        Assert.Equal(8.1f, lava.transform.position.y);
        Touch(trigger.gameObject, "OnTriggerEnter2D", player);
        Host.Frames(1200);
        Assert.Equal(38.1f, lava.transform.position.y, 2);
    }

    [Fact]
    public void MoveFloorsRunTheirSquareInALoop()
    {
        var square = Make<MoveFloor>("MoveFloor");
        var small = Make<MoveEnnFloor>("MoveEnnFloor");
        small.transform.position = new Vector3(100, 0, 0);
        // After 150 frames the big floor is 15 down and the small one, started at x 100, is 7
        // down. The next 150 frames move both sideways, to x 15 and x 107.
        Host.Frames(150);
        Assert.Equal(-15, square.transform.position.y, 3);
        Assert.Equal(-7, small.transform.position.y, 3);
        Host.Frames(150);
        Assert.Equal(15, square.transform.position.x, 3);
        Assert.Equal(107, small.transform.position.x, 3);
        // After 750 frames in all, the big floor is at x 0, y -15 and the small one is back at x
        // 100.
        Host.Frames(450);
        Assert.Equal(0, square.transform.position.x, 3);
        Assert.Equal(-15, square.transform.position.y, 3);
        Assert.Equal(100, small.transform.position.x, 3);
    }

    [Fact]
    public void MoveFloor2GoesBackAndForthThroughItsPoints()
    {
        // Three points at x 0, 2 and 4, all at y 5, form the route.
        var points = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            points[i] = new GameObject("point" + i);
            points[i].transform.position = new Vector3(i * 2, 5, 0);
        }
        var floor = Make<Rigidbody2D>("MoveFloor2");
        var mover = floor.gameObject.AddComponent<MoveFloor2>();
        mover.movePoint = points;
        mover.speed = 6;
        var xs = new List<float>();
        for (int i = 0; i < 200; i++)
        {
            Host.Frame();
            xs.Add(floor.transform.position.x);
        }
        // At speed 6 the first frame leaves x at 0.1, and y ends at the points' height of 5.
        Assert.Equal(0.1f, xs[0], 3);
        Assert.Equal(5, floor.transform.position.y);
        // From its highest x, 4 at the last point, the floor returns to a lowest x of 0 and turns
        // again. Five frames later it is past 0.4, at about 0.1 per frame.
        var back = xs.Skip(xs.IndexOf(xs.Max())).ToList();
        Assert.Equal(4, back[0], 3);
        var bottom = back.IndexOf(back.Min());
        Assert.Equal(0, back[bottom], 3);
        Assert.True(back[bottom + 5] > 0.4f);
    }

    [Fact]
    public void KieruYukaFadesOutAndBackInLooping()
    {
        var yuka = Make<SpriteRenderer>("KieruYuka");
        yuka.gameObject.AddComponent<KieruYuka>();
        Host.Frames(60);
        // Alpha reaches 0 by frame 60 and stays 0 through frame 180. It is back to 1 at frame 240
        // and halfway down again at frame 270, so the cycle repeats.
        Assert.Equal(0, yuka.color.a, 3);
        Host.Frames(120);
        Assert.Equal(0, yuka.color.a, 3);
        Host.Frames(60);
        Assert.Equal(1, yuka.color.a, 3);
        Host.Frames(30);
        Assert.Equal(0.5f, yuka.color.a, 3);
    }

    [Fact]
    public void TikuwaBouncesHidesAndIsReplacedAfterThreeSeconds()
    {
        // The prefab gets its own pad so the clone made from it can bounce as well.
        var prefab = Host.Prefab("Tikuwa");
        var prefabPad = new GameObject("pad");
        prefabPad.transform.parent = prefab.transform;
        prefabPad.AddComponent<TikuwaController>().TikuwaPrefab = prefab;
        var tikuwa = new GameObject("Tikuwa");
        tikuwa.transform.position = new Vector3(3, 4, 0);
        var pad = new GameObject("pad");
        pad.transform.parent = tikuwa.transform;
        pad.AddComponent<TikuwaController>().TikuwaPrefab = prefab;
        Host.Frame();
        Touch(pad, "OnCollisionEnter2D", player);
        Assert.Equal(20, body.velocity.y);
        // A bounce sets vertical velocity 20 and moves the parent Tikuwa to y -100 instead of
        // destroying it at once.
        Assert.Equal(-100, tikuwa.transform.position.y);
        // After 180 frames the original still exists. Two frames later it is gone and a clone
        // stands at its old y of 4.
        Host.Frames(179);
        Assert.NotNull(GameObject.Find("Tikuwa"));
        Host.Frames(2);
        Assert.Null(GameObject.Find("Tikuwa"));
        Assert.Equal(4, GameObject.Find("Tikuwa(Clone)").transform.position.y);
    }

    [Fact]
    public void BoureiFiresWithinFifteenAndItsShotsBounceAndDie()
    {
        var shot = Host.Prefab("TamaBourei");
        shot.AddComponent<TamaBourei>();
        var bourei = Make<Rigidbody2D>("Bourei");
        var ghost = bourei.gameObject.AddComponent<BoureiController>();
        // These fields are set by name; firex 1 and firey 0.5 match where the shot later appears.
        Host.Set(ghost, "span", 1f);
        Host.Set(ghost, "TamaPrefab", shot);
        Host.Set(ghost, "firex", 1f);
        Host.Set(ghost, "firey", 0.5f);
        player.transform.position = new Vector3(16, 0, 0);
        // At x 16 no shot appears in 120 frames, but at 14 one appears within 61, so the firing
        // range ends between the two.
        Host.Frames(120);
        Assert.Null(GameObject.Find("TamaBourei(Clone)"));
        player.transform.position = new Vector3(14, 0, 0);
        Host.Frames(61);
        var fired = GameObject.Find("TamaBourei(Clone)");
        Assert.Equal(1, fired.transform.position.x, 3);
        Host.Frame();
        // The shot steps 0.2 in x per frame.
        Assert.Equal(1.2f, fired.transform.position.x, 3);
        Touch(fired, "OnTriggerEnter2D", new GameObject("wall") { tag = "Kabe" });
        Touch(fired, "OnTriggerEnter2D", new GameObject("floor") { tag = "Floor" });
        Host.Frame();
        // After the Kabe and Floor touches, the next frame takes x back from 1.2 to 1.0, reversing
        // its step, while y reads 0.5.
        Assert.Equal(1.0f, fired.transform.position.x, 3);
        Assert.Equal(0.5f, fired.transform.position.y, 3);
        player.transform.position = new Vector3(100, 0, 0);
        // With the player far off, no shot is left after 420 frames, so each shot removes itself.
        Host.Frames(420);
        Assert.Null(GameObject.Find("TamaBourei(Clone)"));
    }
}
