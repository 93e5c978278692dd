using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The ranking screen.</summary>
public class RankingTests : Scene
{
    /// <summary>
    /// One Text per rank, given to the Ranking under its rankingText field in order, so rows[0]
    /// shows 1st.
    /// </summary>
    readonly Text[] rows = new Text[5];
    readonly Text title;

    public RankingTests()
    {
        for (int i = 0; i < rows.Length; i++)
        {
            rows[i] = Make<Text>("rank" + i);
        }
        title = Make<Text>("Title");
        var ranking = Make<Ranking>("Ranking");
        Host.Set(ranking, "rankingText", rows);
        Host.Set(ranking, "Title", title.gameObject);
    }

    [Fact]
    public void BoardsShowTheSavedEntriesOverTheDefaultsAndSwitchWithAAndD()
    {
        // The time for row 2 is saved under this float key and its name under the key "2"; 12.34
        // is shown with one decimal as "12.3".
        PlayerPrefs.SetFloat("ランキング2位", 12.34f);
        PlayerPrefs.SetString("2", "Neo");
        Host.Frame();
        Assert.Equal("ランキング（初級）", title.text);
        Assert.Equal("1st Pelvetor 54.5", rows[0].text);
        Assert.Equal("2nd Neo 12.3", rows[1].text);
        // Four D presses go from the first board to the fifth, whose default row shows its value
        // with no decimals; one A then goes back to the fourth.
        Press(KeyCode.D, KeyCode.D, KeyCode.D, KeyCode.D);
        Assert.Equal("ランキング（ミニゲーム）", title.text);
        Assert.Equal("1st Random-chan 30", rows[0].text);
        Press(KeyCode.A);
        Assert.Equal("ランキング（上級）", title.text);
        Assert.Equal("5th GaltaVik 2000.0", rows[4].text);
        Host.Frame(KeyCode.Return);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ShiftIDeletesAllSavedEntries()
    {
        PlayerPrefs.SetFloat("ランキング1位", 1);
        Host.Frame(KeyCode.LeftShift, KeyCode.I);
        Assert.False(PlayerPrefs.HasKey("ランキング1位"));
    }
}

/// <summary>Shift+Return back to the menu.</summary>
public class SceneControllerTests : Scene
{
    [Fact]
    public void SceneControllerShiftReturnGoesToMenu()
    {
        Make<SceneController>("SceneController");
        // Return alone and Shift alone, in separate frames, must not load anything, so the active
        // scene name stays empty until both are held together.
        Host.Frame(KeyCode.Return);
        Host.Frame(KeyCode.LeftShift);
        Host.Frame();
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Host.Frame(KeyCode.LeftShift, KeyCode.Return);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }
}
