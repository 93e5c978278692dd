/*
 * Builds a player object with a body, sprite, animation sprites, two shot prefabs and a child
 * object named TamaKuti, then drives it frame by frame with key presses and direct trigger
 * messages to check walking, jumping, shooting, gravity flips, checkpoints, moving floors and the
 * following camera. Every test starts from the state the constructor creates. The player starts at
 * the origin facing right, so the positions each test expects are counted from zero. Host.Frame
 * advances one frame with the listed keys held, and Touch calls the named trigger method on the
 * first object with the second as the other collider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The platform player, its camera and its two shots.</summary>
public class PlatformTests : Scene
{
    /// <summary>
    /// Kept so tests can read the player's transform, scale and sprite.
    /// </summary>
    readonly PlayerController player;
    /// <summary>
    /// The body's gravityScale starts at 3; the flip and checkpoint tests expect it to turn to -3
    /// and back to 3.
    /// </summary>
    readonly Rigidbody2D body;
    /// <summary>
    /// The TamaKuti child, parented to the player, so it moves with the player; the fire-blocking
    /// test sends its trigger messages here.
    /// </summary>
    readonly GameObject kuti;

    public PlatformTests()
    {
        Make<HukuController>("HukuController", "hukucon").j = 2;
        var go = new GameObject("Player") { tag = "Player" };
        body = go.AddComponent<Rigidbody2D>();
        body.gravityScale = 3;
        go.AddComponent<SpriteRenderer>();
        player = go.AddComponent<PlayerController>();
        // Both shot prefabs carry a ParticleSystem, because the first test expects the fired
        // clone's particles to be playing.
        player.TamaPrefab = Shot<TamaController>("Tama");
        player.Tama2Prefab = Shot<Tama2Controller>("Tama2");
        var animation = go.AddComponent<AnimationController>();
        // Each sprite is named after its field, so tests can tell which one is shown by reading
        // SpriteRenderer.sprite.name.
        foreach (var sprite in new[] { "stay", "stay2", "stay3", "Jump", "Jump2", "Jump3" })
        {
            Host.Set(animation, sprite, new Sprite { name = sprite });
        }
        kuti = new GameObject("TamaKuti");
        kuti.transform.parent = go.transform;
        kuti.AddComponent<TamaKutiController>();
    }

    /// <summary>
    /// A shot prefab tagged with its own name, so a fired copy can be found as "Tama(Clone)" or
    /// "Tama2(Clone)".
    /// </summary>
    static GameObject Shot<T>(string tag) where T : Component, new()
    {
        var shot = Host.Prefab(tag);
        shot.tag = tag;
        shot.AddComponent<ParticleSystem>();
        shot.AddComponent<T>();
        return shot;
    }

    /// <summary>
    /// A bare tagged object at (x, 0, 0) used as the other collider in trigger messages; the tag is
    /// what the controllers are expected to react to.
    /// </summary>
    static GameObject Thing(string tag, float x = 0)
    {
        var thing = new GameObject(tag) { tag = tag };
        thing.transform.position = new Vector3(x, 0, 0);
        return thing;
    }

    [Fact]
    public void PlayerWalksJumpsOnGroundAndFiresAShotThatFlies()
    {
        // At 50 frames per second each frame is 0.02 s, so 10 frames are 0.2 s and 1.3 units means
        // a walking speed of 6.5 per second.
        Application.targetFrameRate = 50;
        Host.Frames(10, KeyCode.D);
        Assert.Equal(1.3f, player.transform.position.x, 3);
        Assert.Equal("stay2", player.GetComponent<SpriteRenderer>().sprite.name);
        Host.Frames(2, KeyCode.A);
        // Two frames of A are 0.04 s at 6.5 per second, 0.26 back, so 1.3 becomes 1.04 and the
        // sprite turns to face left.
        Assert.Equal(1.04f, player.transform.position.x, 3);
        Assert.Equal(-1, player.transform.localScale.x);
        Host.Frame(KeyCode.Space);
        Assert.Equal(12.5f, body.velocity.y);
        Host.Frame(KeyCode.Mouse0);
        var shot = GameObject.Find("Tama(Clone)");
        // The shot appears 1 unit in front of the left-facing player, at 1.04 - 1 = 0.04, and
        // moves 0.2 per frame, so after two frames it is at -0.36.
        Assert.Equal(0.04f, shot.transform.position.x, 3);
        Host.Frames(2);
        Assert.Equal(-0.36f, shot.transform.position.x, 3);
        Assert.True(shot.GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void ShiftRunsAtTheSameSpeedPerSecondAtAnyFrameRate()
    {
        Application.targetFrameRate = 25;
        Host.Frames(5, KeyCode.D, KeyCode.LeftShift);
        // At 25 frames per second five frames are 0.2 s, and 1.95 over 0.2 s is 9.75 per second,
        // 1.5 times the 6.5 of plain walking, which shows the move is scaled by frame time.
        Assert.Equal(1.95f, player.transform.position.x, 3);
    }

    [Fact]
    public void JumpNeedsGroundAndShowsTheJumpSprite()
    {
        Host.Frame();
        // Leaving the Floor takes away the ground, so the following Space must leave the vertical
        // speed at 0.
        Touch(player.gameObject, "OnTriggerExit2D", Thing("Floor"));
        Host.Frame(KeyCode.Space);
        Assert.Equal(0, body.velocity.y);
        Assert.Equal("Jump2", player.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void Tama2FlipsGravitySoTheJumpAndTheSpriteTurnOver()
    {
        Host.Frame();
        // A Tama2 hit negates the gravity scale from 3 to -3; after that a jump gives -12.5
        // instead of 12.5 and the sprite is turned over with localScale.y of -1.
        Touch(player.gameObject, "OnTriggerEnter2D", Thing("Tama2"));
        Assert.Equal(-3, body.gravityScale);
        Host.Frame(KeyCode.Space);
        Assert.Equal(-1, player.transform.localScale.y);
        Assert.Equal(-12.5f, body.velocity.y);
        Touch(player.gameObject, "OnTriggerEnter2D", Thing("Tama"));
        // A Tama hit still sets the vertical speed to +20 while gravity is flipped.
        Assert.Equal(20, body.velocity.y);
    }

    [Fact]
    public void TamaKutiStopsFireWhileItOverlaps()
    {
        Host.Frame();
        var wall = Thing("Kabe");
        // While the wall stays in the TamaKuti trigger, Mouse0 must not fire; once it exits,
        // Mouse1 fires a Tama2.
        Touch(kuti, "OnTriggerStay2D", wall);
        Host.Frame(KeyCode.Mouse0);
        Assert.Null(GameObject.Find("Tama(Clone)"));
        Touch(kuti, "OnTriggerExit2D", wall);
        Host.Frame(KeyCode.Mouse1);
        Assert.NotNull(GameObject.Find("Tama2(Clone)"));
    }

    [Fact]
    public void NarakuAndMagmaSendThePlayerBackToTheCheckpointWithNormalGravity()
    {
        Host.Frame();
        // Start from flipped gravity far away so the test can see that both the position and the
        // gravity are reset.
        body.gravityScale = -3;
        player.transform.position = new Vector3(40, -20, 0);
        Touch(player.gameObject, "OnTriggerEnter2D", Thing("Naraku"));
        Assert.Equal(0, player.transform.position.x);
        Assert.Equal(3, body.gravityScale);
        player.transform.position = new Vector3(40, 0, 0);
        // R sends the player back to the same checkpoint at x 0 without any trigger.
        Host.Frame(KeyCode.R);
        Assert.Equal(0, player.transform.position.x);
    }

    [Fact]
    public void RidingAMoveFloorMakesItTheParentAtUnitWorldScaleUntilThePlayerLeaves()
    {
        Host.Frame();
        var moving = Thing("MoveFloor");
        // The floor's parent is scaled (2, 4), yet the player's world scale must stay 1 on both
        // axes after it is parented to the MoveFloor.
        moving.transform.localScale = new Vector3(2, 4, 1);
        var floor = Thing("Floor");
        floor.transform.parent = moving.transform;
        Touch(player.gameObject, "OnTriggerStay2D", floor);
        Assert.Same(moving.transform, player.transform.parent);
        Assert.Equal(1, player.transform.lossyScale.x, 5);
        Assert.Equal(1, player.transform.lossyScale.y, 5);
        moving.transform.position = new Vector3(10, 0, 0);
        // With the player a child, moving the MoveFloor to x 10 carries the player to 10.
        Assert.Equal(10, player.transform.position.x, 5);
        Touch(player.gameObject, "OnTriggerExit2D", floor);
        moving.transform.position = new Vector3(20, 0, 0);
        Assert.Null(player.transform.parent);
        // After the exit the player has no parent, so the later move of the floor to 20 leaves it
        // at 10, and its local scale is back to 1.
        Assert.Equal(10, player.transform.position.x, 5);
        Assert.Equal(1, player.transform.localScale.y, 5);
    }

    [Fact]
    public void CameraLeadsThePlayerZoomsAndBackspaceHeldGoesToMenu()
    {
        var camera = Make<Camera>("Main Camera", "MainCamera");
        camera.gameObject.AddComponent<CameraController>();
        camera.transform.position = new Vector3(0, 0, -10);
        Host.Frame();
        // The camera starts at x 0 with the player at 0 and moves 0.3 per frame: 0.3 after one
        // frame, and after seven frames it is held at 2, the lead in front of the player.
        Assert.Equal(0.3f, camera.transform.position.x, 4);
        Host.Frames(6);
        Assert.Equal(2, camera.transform.position.x, 4);
        player.transform.position = new Vector3(-20, 1, 0);
        Host.Frame(KeyCode.S);
        // With the player moved to (-20, 1), one frame with S puts the camera at -18, y 1 and size
        // 10.
        Assert.Equal(-18, camera.transform.position.x, 4);
        Assert.Equal(1, camera.transform.position.y);
        Assert.Equal(10, camera.orthographicSize);
        // 120 frames of Backspace do not change the scene, whose name stays empty; the 121st loads
        // Menu.
        Host.Frames(120, KeyCode.Backspace);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Host.Frame(KeyCode.Backspace);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ShotsTurnAtTheFirstKabeAndDieAtTheSecond()
    {
        Host.Frame(KeyCode.Mouse0);
        var shot = GameObject.Find("Tama(Clone)");
        Host.Frame();
        var wall = Thing("Kabe");
        Touch(shot, "OnTriggerEnter2D", wall);
        Host.Frame();
        // The shot starts at x 1 and moves to 1.2 after a frame; after the first Kabe it turns and
        // is back at 1 one frame later.
        Assert.Equal(1, shot.transform.position.x, 4);
        Touch(shot, "OnTriggerEnter2D", wall);
        Host.Frame();
        Assert.Null(GameObject.Find("Tama(Clone)"));
    }

    [Fact]
    public void ShotsDieAfterTenSecondsOrAfterOverlapping()
    {
        Host.Frame(KeyCode.Mouse0, KeyCode.Mouse1);
        Host.Frame();
        var tama = GameObject.Find("Tama(Clone)");
        var tama2 = GameObject.Find("Tama2(Clone)");
        var floor = Thing("Floor");
        var other = Thing("Enemy");
        // Seven frames of overlapping a Floor remove Tama2 but not Tama.
        for (int i = 0; i < 7; i++)
        {
            Touch(tama, "OnTriggerStay2D", floor);
            Touch(tama2, "OnTriggerStay2D", floor);
            Host.Frame();
        }
        Assert.NotNull(GameObject.Find("Tama(Clone)"));
        Assert.Null(GameObject.Find("Tama2(Clone)"));
        // Thirteen stay messages with a non-floor object are enough to remove Tama by the next
        // frame.
        for (int i = 0; i < 13; i++)
        {
            Touch(tama, "OnTriggerStay2D", other);
        }
        Host.Frame();
        Assert.Null(GameObject.Find("Tama(Clone)"));
        Host.Frame(KeyCode.Mouse0);
        // A new shot still exists after 600 frames, 1 + 599, and is gone two frames later, which
        // the test name counts as ten seconds.
        Host.Frames(599);
        Assert.NotNull(GameObject.Find("Tama(Clone)"));
        Host.Frames(2);
        Assert.Null(GameObject.Find("Tama(Clone)"));
    }

    [Fact]
    public void LorlazoIsThrownUpByTamaAndFlippedByTama2()
    {
        var lorlazo = new GameObject("lorlazo");
        var rb = lorlazo.AddComponent<Rigidbody2D>();
        lorlazo.AddComponent<lorlazoController>();
        Host.Frame();
        var tama = Thing("Tama");
        // A Tama hit throws the lorlazo up at 20, a Tama2 hit turns its gravity scale to -1, and
        // the Tama object that hit it is gone by the next frame.
        Touch(lorlazo, "OnTriggerEnter2D", tama);
        Assert.Equal(20, rb.velocity.y);
        Touch(lorlazo, "OnTriggerEnter2D", Thing("Tama2"));
        Assert.Equal(-1, rb.gravityScale);
        Host.Frame();
        Assert.Null(GameObject.Find("Tama"));
    }
}
