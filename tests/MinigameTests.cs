/*
 * Plays the shooting minigame from its menu row through to the score screen and its board.
 * BuildMiniGame1 and BuildClearMinigame are registered as scene builders or called directly, and
 * Target finds whichever target clone is live. The score kept on the MatoController carries into
 * the score screen. There Data4 compares it with the five best scores saved under the "mini"
 * prefix, where a higher score is better, unlike the time boards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The minigame menu, the targets and their countdown, the shooter, the score screen and its board.</summary>
public class MinigameTests : Scene
{
    /// <summary>
    /// Set by BuildClearMinigame so the tests can read them after the scene is built.
    /// </summary>
    GameObject kousin;
    InputField field;

    static void BuildMiniGame1()
    {
        Make<Text>("Timer");
        // The matocon tag is how the last check finds out whether the controller is gone after
        // returning to Menu.
        var mato = new GameObject("MatoController") { tag = "matocon" };
        mato.AddComponent<AudioSource>();
        var controller = mato.AddComponent<MatoController>();
        var target1 = Host.Prefab("mato1");
        target1.AddComponent<mato1>();
        var target2 = Host.Prefab("mato2");
        target2.AddComponent<mato2>();
        Host.Set(controller, "mato1", target1);
        Host.Set(controller, "mato2", target2);
    }

    void BuildClearMinigame()
    {
        Make<Text>("score").gameObject.AddComponent<clearminigame>();
        field = Make<InputField>("InputField");
        var board = Make<AudioSource>("Data4").gameObject.AddComponent<Data4>();
        Host.Set(board, "InputField", field);
        Host.Set(board, "kousin", kousin = new GameObject("kousin"));
        Host.Set(board, "kousinsumi", new GameObject("kousinsumi"));
        Host.Set(board, "kousinkaburi", new GameObject("kousinkaburi"));
    }

    /// <summary>
    /// Single throws unless exactly one of the mato1 and mato2 clones exists, so every call also
    /// checks that a hit replaces the target instead of adding one.
    /// </summary>
    static GameObject Target() =>
        new[] { "mato1(Clone)", "mato2(Clone)" }.Select(GameObject.Find).Single(t => t != null);

    [Fact]
    public void MinigameMenuPicksItsRow()
    {
        var cursor = Make<AudioSource>("Select_minigame").gameObject.AddComponent<Select_minigame>();
        Press(KeyCode.S);
        // One S moves the cursor to x -4.49; W then E loads miniGame1.
        Assert.Equal(-4.49f, cursor.transform.position.x);
        Press(KeyCode.W);
        Host.Frame(KeyCode.E);
        Assert.Equal("miniGame1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AHitScoresOnceAndTheCountdownEndsInTheScoreScreen()
    {
        Host.Scene("miniGame1", BuildMiniGame1);
        Host.Scene("ClearMinigame", BuildClearMinigame);
        Host.Load("miniGame1");
        Host.Frame();
        var first = GameObject.Find("mato1(Clone)");
        // The first target is a mato1 at x -9.6, with a y between -5.34 and 4.5.
        Assert.Equal(-9.6f, first.transform.position.x);
        Assert.InRange(first.transform.position.y, -5.34f, 4.5f);
        // A Tama2 touch is ignored, and the same Tama touching twice scores only once.
        Touch(first, "OnTriggerEnter2D", new GameObject("Tama2") { tag = "Tama2" });
        var tama = new GameObject("Tama") { tag = "Tama" };
        Touch(first, "OnTriggerEnter2D", tama);
        Touch(first, "OnTriggerEnter2D", tama);
        Host.Frame();
        var mato = GameObject.Find("MatoController").GetComponent<MatoController>();
        Assert.Equal(1, mato.score);
        Assert.NotSame(first, Target());
        // The replacement starts on either side, at x -9.6 or 9.87.
        Assert.Contains(Target().transform.position.x, new[] { -9.6f, 9.87f });
        // After two frames the timer text shows 49 beside the score of 1.
        Assert.Equal("残り時間　49 スコア 1", GameObject.Find("Timer").GetComponent<Text>().text);
        // Frame 3001 in all moves to ClearMinigame.
        Host.Frames(2999);
        Assert.Equal("ClearMinigame", SceneManager.GetActiveScene().name);
        Host.Frame();
        Assert.Equal("あなたのスコアは…1", GameObject.Find("score").GetComponent<Text>().text);
        // A score of 1 does not reach the board, so kousin stays hidden.
        Assert.False(kousin.activeInHierarchy);
        Host.Frame(KeyCode.Return);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        // Return loads Menu, and the matocon-tagged controller is gone.
        Assert.Null(GameObject.FindGameObjectWithTag("matocon"));
    }

    [Fact]
    public void TheKeptScoreGoesWithTheScoreScreenSoAReplayCountsDownAfresh()
    {
        Host.Scene("miniGame1", BuildMiniGame1);
        Host.Load("miniGame1");
        Host.Frames(3001);
        Assert.Equal("ClearMinigame", SceneManager.GetActiveScene().name);
        Host.Frame();
        // After the score screen, a reload of miniGame1 is still there past its first frame, so
        // the countdown starts over instead of ending at once.
        Host.Load("miniGame1");
        Host.Frame();
        Assert.Equal("miniGame1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Data4EntersAHigherScoreAboveTheLowerOnes()
    {
        // 25 goes in second, below 30 and above 20, and the old fifth drops off; the name is saved
        // under "mini-2".
        Make<MatoController>("MatoController").score = 25;
        BuildClearMinigame();
        Host.Frame();
        Assert.True(kousin.activeInHierarchy);
        field.text = "Neo";
        Host.Frame(KeyCode.LeftControl);
        var board = new[] { 1, 2, 3, 4, 5 }.Select(i => PlayerPrefs.GetFloat("miniランキング" + i + "位"));
        Assert.Equal(new[] { 30f, 25, 20, 15, 10 }, board);
        Assert.Equal("Neo", PlayerPrefs.GetString("mini-2"));
    }

    [Fact]
    public void Data4OffersNoEntryForATieWithFifthPlace()
    {
        // A score equal to fifth place does not enter, so the field stays locked.
        Make<MatoController>("MatoController").score = 5;
        BuildClearMinigame();
        Host.Frame();
        Assert.False(kousin.activeInHierarchy);
        Assert.False(field.interactable);
    }

    [Fact]
    public void MinigamePlayerTurnsJumpsAndFiresTheWayItFaces()
    {
        var go = new GameObject("Player") { tag = "Player" };
        var body = go.AddComponent<Rigidbody2D>();
        var player = go.AddComponent<player_minigame>();
        player.TamaPrefab = Host.Prefab("Tama");
        player.TamaPrefab.AddComponent<ParticleSystem>();
        player.TamaPrefab.AddComponent<Tama_minigame>();
        Host.Frame(KeyCode.A);
        // A turns the player to face left without changing x.
        Assert.Equal(-1, go.transform.localScale.x);
        Assert.Equal(0, go.transform.position.x);
        Host.Frame(KeyCode.Space, KeyCode.Mouse0);
        // Space sets vertical velocity 12.5, and Mouse0 puts a shot one unit to the facing side,
        // at x -1.
        Assert.Equal(12.5f, body.velocity.y);
        var shot = GameObject.Find("Tama(Clone)");
        Assert.Equal(-1, shot.transform.position.x);
        Host.Frames(2);
        // Two frames later the shot is at -1.4, moving 0.2 per frame.
        Assert.Equal(-1.4f, shot.transform.position.x, 4);
        var moving = new GameObject("MoveFloor") { tag = "MoveFloor" };
        moving.transform.localScale = new Vector3(2, 4, 1);
        var floor = new GameObject("Floor") { tag = "Floor" };
        floor.transform.parent = moving.transform;
        // Standing on a Floor under a MoveFloor scaled 2 by 4 keeps the player's world scale at 1
        // on both axes, even after turning with D.
        Touch(go, "OnTriggerStay2D", floor);
        Host.Frame(KeyCode.D);
        Assert.Equal(1, go.transform.lossyScale.x, 5);
        Assert.Equal(1, go.transform.lossyScale.y, 5);
    }
}
