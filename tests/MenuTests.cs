using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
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
        Host.Frame(KeyCode.S);
        Host.Frame();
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
        Host.Frame(KeyCode.R);
        Assert.Null(GameObject.Find("maid"));
        Assert.True(GameObject.Find("ganso").activeInHierarchy);
        Host.Frame(KeyCode.L);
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
        Host.Frame(KeyCode.A);
        Host.Frame(KeyCode.W);
        Host.Frame(KeyCode.E);
        Assert.Equal("Ranking", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CostumeIsKeptAcrossLoadsUntilAClearScene()
    {
        Host.Frame(KeyCode.J);
        Host.Frame();
        Host.Frame(KeyCode.E);
        var huku = GameObject.FindWithTag("hukucon").GetComponent<HukuController>();
        Assert.Equal(2, huku.j);
        SceneManager.LoadScene("Clear");
        Host.Frames(2);
        SceneManager.LoadScene("Menu");
        Host.Frame();
        Assert.NotSame(huku, GameObject.FindWithTag("hukucon").GetComponent<HukuController>());
    }

    [Fact]
    public void EscapeQuitsAtFiftyFramesASecond()
    {
        Host.Frame();
        Assert.Equal(0.02f, Time.deltaTime);
        Host.Frame(KeyCode.Escape);
        Assert.True(Host.Quitted);
    }
}
