/*
 * Sets up the scrolling camera, the player with its life text and two shot prefabs, and then
 * builds enemies, bullets and the boss one test at a time to check how they move, fire and reset.
 * The player's position is measured from the camera, so most position checks are relative to
 * camera.x. Enemies are started by sending them a trigger with the player, and their bullets are
 * found by the tekitama tag and compared through their muki vectors. Setting zanki to 0 is how
 * tests trigger a stage reset, which the enemies are expected to follow.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The scrolling stage, its player, the enemies and the boss.</summary>
public class ShootingTests : Scene
{
    readonly GameObject camera;
    readonly PlayerShooting player;
    readonly Text life;

    public ShootingTests()
    {
        camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<CameraShooting>();
        life = Make<Text>("LifeText");
        var go = new GameObject("Player") { tag = "Player" };
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<ParticleSystem>();
        player = go.AddComponent<PlayerShooting>();
        Host.Set(player, "LifeText", life.gameObject);
        Host.Set(player, "Camera", camera);
        Host.Set(player, "tama1", Shot("Tama"));
        Host.Set(player, "tama2", Shot("Tama2"));
        // One second of MutekiSpan sets the blinking window the hit test measures in frames.
        Host.Set(player, "MutekiSpan", 1f);
    }

    static GameObject Shot(string tag)
    {
        var shot = Host.Prefab(tag);
        shot.tag = tag;
        shot.AddComponent<PlayerTama>();
        return shot;
    }

    static GameObject Bullet()
    {
        // The enemy bullet prefab is tagged tekitama, so Bullets can find every fired copy by that
        // tag.
        var bullet = Host.Prefab("tekitama");
        bullet.tag = "tekitama";
        bullet.AddComponent<tekitama2>();
        return bullet;
    }

    /// <summary>
    /// Makes an enemy named after its type, with the bullet prefab and its two timings set, so each
    /// test chooses how fast it fires.
    /// </summary>
    static T Enemy<T>(float tamaspan, float tekispan) where T : MonoBehaviour, new()
    {
        var enemy = Make<T>(typeof(T).Name);
        Host.Set(enemy, "tama", Bullet());
        Host.Set(enemy, "tamaspan", tamaspan);
        Host.Set(enemy, "tekispan", tekispan);
        return enemy;
    }

    /// <summary>
    /// Their order follows FindGameObjectsWithTag, and the Teki2 test compares the bullets to the
    /// aim points in that order.
    /// </summary>
    static tekitama2[] Bullets() =>
        GameObject.FindGameObjectsWithTag("tekitama").Select(b => b.GetComponent<tekitama2>()).ToArray();

    void Hit()
    {
        // A new tekitama object each call, sent straight to the player's trigger, so each call
        // counts as a separate hit.
        Touch(player.gameObject, "OnTriggerEnter2D", new GameObject("bullet") { tag = "tekitama" });
    }

    [Fact]
    public void CameraScrollsAndBackspaceHeldTwoSecondsGoesToMenu()
    {
        Host.Set(camera.GetComponent<CameraShooting>(), "velX", 6f);
        Host.Frames(60);
        // With velX 6 the camera moves 6 units in 60 frames, 0.1 per frame.
        Assert.Equal(6, camera.transform.position.x, 3);
        Host.Frames(121, KeyCode.Backspace);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PlayerKeepsItsPlaceOnScreenMovesWithinItAndFires()
    {
        Host.Set(camera.GetComponent<CameraShooting>(), "velX", 6f);
        Host.Frames(2);
        // The player keeps 2 units behind the camera's x.
        Assert.Equal(camera.transform.position.x - 2, player.transform.position.x, 3);
        Assert.Equal("ライフ　3", life.text);
        Host.Frames(60, KeyCode.W);
        Host.Frames(30, KeyCode.D, KeyCode.LeftShift);
        Host.Frame();
        // Holding W long enough stops the player at a y of 5.5, and D with Shift stops it 0.5 in
        // front of the camera's x.
        Assert.Equal(5.5f, player.transform.position.y, 3);
        Assert.Equal(camera.transform.position.x + 0.5f, player.transform.position.x, 3);
        Host.Frame(KeyCode.Mouse0);
        var shot = GameObject.Find("Tama(Clone)");
        // A shot appears 1 unit in front of the player and moves 0.2 per frame; 30 frames later it
        // is gone.
        Assert.Equal(player.transform.position.x + 1, shot.transform.position.x, 3);
        Host.Frame();
        Assert.Equal(player.transform.position.x + 1.2f, shot.transform.position.x, 3);
        Host.Frames(30);
        Assert.Null(GameObject.Find("Tama(Clone)"));
    }

    [Fact]
    public void AHitCostsOneLifeWhileBlinkingAndAtZeroTheCameraReturnsToTheCheckpoint()
    {
        Host.Frame();
        var flag = new GameObject("Flag") { tag = "Flag" };
        flag.transform.position = new Vector3(40, 3, 0);
        // Touching the flag at (40, 3) sets the checkpoint; the camera is then moved ahead so the
        // return can be seen.
        Touch(player.gameObject, "OnTriggerEnter2D", flag);
        camera.transform.position = new Vector3(70, 0, -10);
        Hit();
        // Two hits in one frame cost only one life, 3 to 2, because the second comes while the
        // player blinks at alpha 0.5.
        Hit();
        Host.Frames(30);
        Assert.Equal(2, player.zanki);
        Assert.Equal(0.5f, player.GetComponent<SpriteRenderer>().color.a, 2);
        // After 61 frames the blinking is over, so the next hit counts; together with the hit
        // after 61 more frames the lives reach 0 and the particles play.
        Host.Frames(31);
        Hit();
        Host.Frames(61);
        Hit();
        Host.Frames(10);
        Assert.Equal(0, player.zanki);
        Assert.True(player.GetComponent<ParticleSystem>().isPlaying);
        Host.Frames(112);
        Assert.Equal(3, player.zanki);
        // 112 frames later the lives are back to 3 and the camera is at the flag's x, with y 0 and
        // its own z of -10.
        Assert.Equal(new Vector3(40, 0, -10).ToString(), camera.transform.position.ToString());
    }

    [Fact]
    public void FlagShootingPlaysItsEffectForThePlayer()
    {
        var flag = Make<ParticleSystem>("Flag");
        flag.gameObject.AddComponent<AudioSource>();
        flag.gameObject.AddComponent<flagshooting>();
        Touch(flag.gameObject, "OnTriggerEnter2D", player.gameObject);
        Assert.True(flag.isPlaying && flag.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Teki1StartsAtATouchFiresTakesItsPlaceThenLeavesAndResetsAtZeroLives()
    {
        var teki = Enemy<Teki1>(0.5f, 2);
        teki.transform.position = new Vector3(8, 0, 0);
        Host.Frames(10);
        // Untouched, Teki1 stays at x 8 for ten frames.
        Assert.Equal(8, teki.transform.position.x);
        Touch(teki.gameObject, "OnTriggerEnter2D", player.gameObject);
        Host.Frames(71);
        // 71 frames after the touch Teki1 has reached (5, 3) and fired once; 91 frames later it
        // has fired four in all and started moving down.
        Assert.Equal(new Vector3(5, 3, 0).ToString(), teki.transform.position.ToString());
        Assert.Single(Bullets());
        Host.Frames(91);
        Assert.Equal(4, Bullets().Length);
        Assert.True(teki.transform.position.y < 3);
        player.zanki = 0;
        Host.Frame();
        // Setting zanki to 0 sends it back to x 8 within one frame.
        Assert.Equal(8, teki.transform.position.x);
    }

    [Fact]
    public void EachEnemyFliesToItsPlaceBeforeItFires()
    {
        // All enemies fire every 0.05 s, so no bullet after ten frames means none of them fires
        // before it has reached its place.
        var enemies = new MonoBehaviour[] { Enemy<Teki1>(0.05f, 5), Enemy<Teki1_1>(0.05f, 5), Enemy<Teki2>(0.05f, 5), Enemy<Teki2_2>(0.05f, 5), Enemy<Teki4>(0.05f, 5) };
        Host.Frame();
        foreach (var teki in enemies)
        {
            Touch(teki.gameObject, "OnTriggerEnter2D", player.gameObject);
        }
        Host.Frames(10);
        Assert.Empty(Bullets());
    }

    [Fact]
    public void Teki2FiresThreeBulletsAtThePlayerAndFiveAboveAndBelow()
    {
        var teki = Enemy<Teki2>(0.1f, 5);
        Host.Set(camera.GetComponent<CameraShooting>(), "velX", 3f);
        Host.Frame();
        Touch(teki.gameObject, "OnTriggerEnter2D", player.gameObject);
        // Waits for the first volley, so the player's position compared with the bullets is the
        // one from the frame they were fired.
        while (Bullets().Length == 0)
        {
            Host.Frame();
        }
        var from = Bullets()[0].transform.position;
        var at = player.transform.position;
        var aims = new[] { at + new Vector3(0, 5), at + new Vector3(0, -5), at };
        // The three bullets start from the first bullet's position and aim 5 above, 5 below and
        // straight at the player, each with a step of length 0.3.
        Assert.Equal(aims.Select(a => ((a - from).normalized * 0.3f).ToString()), Bullets().Select(b => b.muki.ToString()));
    }

    [Fact]
    public void EightWayBulletsEachMove03AFrameInTheirOwnDirection()
    {
        var teki = Enemy<Teki4>(0.1f, 5);
        Host.Set(camera.GetComponent<CameraShooting>(), "velX", 3f);
        Host.Frame();
        Touch(teki.gameObject, "OnTriggerEnter2D", player.gameObject);
        Host.Frames(29);
        var bullets = Bullets();
        Assert.Equal(8, bullets.Length);
        var before = bullets.Select(b => b.transform.position).ToArray();
        Host.Frame();
        var steps = bullets.Select((b, i) => b.transform.position - before[i]).ToArray();
        Assert.All(steps, s => Assert.Equal(0.3f, s.magnitude, 4));
        // Eight bullets, each moving 0.3 in one frame, in eight different directions once the
        // steps are rounded to three places.
        Assert.Equal(8, steps.Select(s => (System.Math.Round(s.x, 3), System.Math.Round(s.y, 3))).Distinct().Count());
    }

    [Fact]
    public void Teki5DiesOnlyToTheOtherColoursShot()
    {
        var red = Enemy<Teki5>(1, 5);
        var blue = Enemy<Teki5>(1, 5);
        // The second Teki5 has red set to false and is renamed, so Find("Teki5") finds only the
        // first one.
        Host.Set(blue, "red", false);
        blue.name = "blue";
        Host.Frame();
        Touch(red.gameObject, "OnTriggerEnter2D", new GameObject("Tama2") { tag = "Tama2" });
        Touch(blue.gameObject, "OnTriggerEnter2D", new GameObject("Tama") { tag = "Tama" });
        Host.Frame();
        // Tama2 does not kill the red one and Tama does not kill the blue one; the opposite shots
        // then remove both.
        Assert.NotNull(GameObject.Find("Teki5"));
        Assert.NotNull(GameObject.Find("blue"));
        Touch(red.gameObject, "OnTriggerEnter2D", new GameObject("Tama") { tag = "Tama" });
        Touch(blue.gameObject, "OnTriggerEnter2D", new GameObject("Tama2") { tag = "Tama2" });
        Host.Frame();
        Assert.Null(GameObject.FindObjectOfType<Teki5>());
    }

    [Fact]
    public void TekihanteiSpawnsItsEnemyOncePerRunAtItsPlace()
    {
        var prefab = Host.Prefab("teki6");
        var teki6 = prefab.AddComponent<Teki6>();
        Host.Set(teki6, "tama", Bullet());
        Host.Set(teki6, "tamaspan", 0.1f);
        Host.Set(teki6, "tekispan", 5f);
        var zone = Make<Tekihantei>("Tekihantei");
        Host.Set(zone, "teki", prefab);
        Host.Set(zone, "X", 4f);
        Host.Set(zone, "Y", -2f);
        Host.Frame();
        Touch(zone.gameObject, "OnTriggerEnter2D", player.gameObject);
        // Two touches spawn a single Teki6 at the zone's X and Y, (4, -2); two spawns would give
        // four bullets instead of two.
        Touch(zone.gameObject, "OnTriggerEnter2D", player.gameObject);
        Host.Frames(7);
        var spawned = GameObject.FindObjectOfType<Teki6>();
        Assert.Equal(new Vector3(4, -2, 0).ToString(), spawned.transform.position.ToString());
        var pair = Bullets();
        Assert.Equal(2, pair.Length);
        // The pair fires in opposite directions, and a later bullet is aimed differently from the
        // first.
        Assert.Equal(new Vector3(0, 0, 0).ToString(), (pair[0].muki + pair[1].muki).ToString());
        Host.Frames(6);
        Assert.NotEqual(pair[0].muki.ToString(), Bullets()[2].muki.ToString());
        player.zanki = 0;
        Host.Frame();
        // At zero lives the spawned enemy is removed, and once lives are back the zone spawns it
        // again.
        Assert.Null(GameObject.FindObjectOfType<Teki6>());
        player.zanki = 3;
        Touch(zone.gameObject, "OnTriggerEnter2D", player.gameObject);
        Assert.NotNull(GameObject.FindObjectOfType<Teki6>());
    }

    [Fact]
    public void TekiBossComesPast560HardensAt7AimsAt3AndTouchedAt0LoadsClearShooting()
    {
        var hpBar = Make<Text>("hpBar");
        var boss = Make<SpriteRenderer>("TekiBoss");
        boss.gameObject.AddComponent<ParticleSystem>();
        var tekiBoss = boss.gameObject.AddComponent<TekiBoss>();
        Host.Set(tekiBoss, "hpBar", hpBar.gameObject);
        Host.Set(tekiBoss, "tama", Bullet());
        Host.Set(tekiBoss, "tama2", Host.Prefab("tama2"));
        Host.Set(tekiBoss, "kage", new GameObject("kage"));
        Host.Set(tekiBoss, "akakabe", Host.Prefab("akakabe"));
        Host.Set(tekiBoss, "aokabe", Host.Prefab("aokabe"));
        var tama = new GameObject("Tama") { tag = "Tama" };
        // Each round hits the boss twice in one frame and then waits 181 frames; from 10 lives
        // three rounds leave 7, so the double hit counts once per round.
        void HitBoss(int times)
        {
            for (int i = 0; i < times; i++)
            {
                Touch(boss.gameObject, "OnTriggerEnter2D", tama);
                Touch(boss.gameObject, "OnTriggerEnter2D", tama);
                Host.Frames(181);
            }
        }
        Host.Frames(60);
        Assert.False(hpBar.gameObject.activeInHierarchy);
        // Before the camera passes x 560 the boss waits at (10, 10) with its hp bar hidden.
        Assert.Equal(new Vector3(10, 10, 0).ToString(), boss.transform.position.ToString());
        camera.transform.position = new Vector3(560, 0, -10);
        Host.Frame();
        camera.transform.position = new Vector3(561, 0, -10);
        Host.Frames(3);
        Assert.False(hpBar.gameObject.activeInHierarchy);
        Host.Frames(291);
        Assert.True(hpBar.gameObject.activeInHierarchy);
        Assert.True(boss.transform.position.y > 9);
        Host.Frames(111);
        // About 400 frames after the camera passes 560 the boss is shown and settles at (566, 0),
        // 5 ahead of the camera's 561, and after 62 more frames it has fired eight bullets.
        Assert.Equal(new Vector3(566, 0, 0).ToString(), boss.transform.position.ToString());
        Host.Frames(62);
        Assert.Equal(8, Bullets().Length);
        Touch(boss.gameObject, "OnTriggerEnter2D", player.gameObject);
        HitBoss(3);
        Assert.Equal("Boss ライフ　7", hpBar.text);
        // At 7 lives at least one bullet moves 0.1 per frame.
        Assert.Contains(Bullets(), b => System.Math.Abs(b.muki.magnitude - 0.1f) < 1e-4);
        Host.Frames(60, KeyCode.W);
        HitBoss(4);
        var aimed = ((player.transform.position - boss.transform.position).normalized * 0.3f).ToString();
        // At 3 lives, after the player has moved with W, a bullet is aimed at the player's new
        // position with a step of 0.3.
        Assert.Contains(Bullets(), b => b.muki.ToString() == aimed);
        HitBoss(3);
        Assert.Equal("Boss ライフ　0", hpBar.text);
        // At 0 lives no scene is loaded yet; a touch with the player then loads ClearShooting.
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Touch(boss.gameObject, "OnTriggerEnter2D", player.gameObject);
        Host.Frame();
        Assert.Equal("ClearShooting", SceneManager.GetActiveScene().name);
    }
}
