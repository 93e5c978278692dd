/*
 * Drives the menu scene built by Program.BuildMenu, reading the SelectController cursor, the story
 * text in Arasugi and the active scene as keys are pressed. The constructor loads a fresh menu for
 * every test. Other tests cover the costume object kept across loads, quitting with Escape and the
 * timed title effects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
    /// <summary>
    /// Both properties look objects up by name on each access, so they follow whatever scene is
    /// current.
    /// </summary>
    SelectController Cursor => GameObject.Find("SelectController").GetComponent<SelectController>();
    string Story => GameObject.Find("Arasugi").GetComponent<Text>().text;

    public MenuTests()
    {
        Host.Scene("Menu", Program.BuildMenu);
        Host.Load("Menu");
    }

    [Fact]
    public void CursorMovesClampedAndELoadsTheRowsScene()
    {
        // Press and one more S frame together leave the cursor at row 2, where E loads Nannido.
        Press(KeyCode.S);
        Host.Frame(KeyCode.S);
        Assert.Equal(2, Cursor.i);
        Host.Frame(KeyCode.E);
        Assert.Equal("Nannido", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CostumeAndExModeChangeTheStoryAndLockTheCursor()
    {
        Host.Frame(KeyCode.J);
        Assert.True(GameObject.Find("maid").activeInHierarchy);
        Assert.Contains("メイド", Story);
        // R removes maid and shows ganso, so only one costume object is present at a time.
        Host.Frame(KeyCode.R);
        Assert.Null(GameObject.Find("maid"));
        Assert.True(GameObject.Find("ganso").activeInHierarchy);
        Host.Frame(KeyCode.L);
        // In EX mode the story is replaced and W no longer moves the cursor off row 2, and E then
        // loads EX.
        Assert.True(Cursor.exMode);
        Assert.Equal("あらすじ：\nもはやここも庭のようなもの", Story);
        Host.Frame(KeyCode.W);
        Assert.Equal(2, Cursor.i);
        Host.Frame(KeyCode.E);
        Assert.Equal("EX", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MinigamePageLoadsRanking()
    {
        // A switches to the minigame page, where W and then E load Ranking.
        Host.Frame(KeyCode.A);
        Host.Frame(KeyCode.W);
        Host.Frame(KeyCode.E);
        Assert.Equal("Ranking", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CostumeIsKeptAcrossLoadsUntilAClearScene()
    {
        Press(KeyCode.J);
        Host.Frame(KeyCode.E);
        var huku = GameObject.FindWithTag("hukucon").GetComponent<HukuController>();
        // Choosing a costume and starting keeps a HukuController with j 2 in the next scene.
        Assert.Equal(2, huku.j);
        SceneManager.LoadScene("Clear");
        Host.Frames(2);
        SceneManager.LoadScene("Menu");
        Host.Frame();
        // After a Clear scene the Menu holds a different HukuController, so the kept one does not
        // outlive a clear.
        Assert.NotSame(huku, GameObject.FindWithTag("hukucon").GetComponent<HukuController>());
    }

    [Fact]
    public void EscapeQuitsAtFiftyFramesASecond()
    {
        Host.Frame();
        // 0.02 seconds per frame is fifty frames a second.
        Assert.Equal(0.02f, Time.deltaTime);
        Host.Frame(KeyCode.Escape);
        Assert.True(Host.Quitted);
    }

    [Fact]
    public void TitleEffectsSlideFadeLoopAndSpawnClouds()
    {
        // The frame counts add up. TitleMoji is at y 0 after 24 frames, and FADE is transparent
        // after 35. After 76, TitleMoji is at 2.74 and TitleRandom at 0.72. The blink alpha is 0.5
        // after 125, the BGM volume is 0.15 after 150, and the blink alpha is 1 after 160.
        Host.Frames(24);
        Assert.Equal(0, GameObject.Find("TitleMoji").transform.localPosition.y);
        Host.Frames(11);
        Assert.Equal(0, GameObject.Find("FADE").GetComponent<Image>().color.a, 3);
        Host.Frames(41);
        Assert.Equal(2.74f, GameObject.Find("TitleMoji").transform.localPosition.y, 3);
        Assert.Equal(0.72f, GameObject.Find("TitleRandom").transform.localPosition.x, 3);
        var blink = GameObject.Find("KieruMoji").GetComponent<Text>();
        Host.Frames(49);
        Assert.Equal(0.5f, blink.color.a, 2);
        Host.Frames(25);
        Assert.Equal(0.15f, GameObject.Find("TitleBGM").GetComponent<AudioSource>().volume, 3);
        Host.Frames(10);
        Assert.Equal(1, blink.color.a, 3);
        var cloud = GameObject.Find("TitleKumo");
        // The cloud is fully shown at x 0.5 after 250 frames and reaches y 0 after 1255.
        Host.Frames(90);
        Assert.Equal(1, cloud.GetComponent<SpriteRenderer>().color.a, 3);
        Assert.Equal(0.5f, cloud.transform.position.x, 2);
        Host.Frames(1005);
        Assert.Equal(0, cloud.transform.position.y, 2);
        var kumo = GameObject.FindObjectOfType<kumo>().transform;
        var x = kumo.position.x;
        Host.Frames(10);
        // A kumo moves 0.1 in x over 10 frames and stays within y -10 to 59 and scale 0.1 to 0.5.
        Assert.Equal(x + 0.1f, kumo.position.x, 3);
        Assert.InRange(kumo.position.y, -10, 59);
        Assert.InRange(kumo.localScale.x, 0.1f, 0.5f);
    }
}
