/*
 * Checks the clear screens and the best-time boards by what they show and save. Board<T> sets a
 * clear time on a Timer, adds an InputField and one board component with its kousin, kousinsumi
 * and kousinkaburi objects, then runs one frame. The tests type a name, press LeftControl and read
 * the five saved times back with Times. Each board type keeps its times under its own key prefix:
 * none for Data, "2" for Data2 and "3" for Data3.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The clear screens and the time boards.</summary>
public class ClearTests : Scene
{
    /// <summary>
    /// These are created in Board and kept so the tests can see which one the board shows;
    /// kousinsumi and kousinkaburi start hidden.
    /// </summary>
    GameObject kousin, kousinsumi, kousinkaburi;
    InputField field;

    /// <summary>
    /// The board goes on an object that already has an AudioSource, because the refused-name case
    /// expects that source to be playing. One frame runs before returning, so the board has already
    /// compared the clear time with its stored times.
    /// </summary>
    T Board<T>(float clearTime) where T : MonoBehaviour, new()
    {
        Make<Timer>("TimerController").time = clearTime;
        field = Make<InputField>("InputField");
        var board = Make<AudioSource>("Data").gameObject.AddComponent<T>();
        Host.Set(board, "InputField", field);
        Host.Set(board, "kousin", kousin = new GameObject("kousin"));
        Host.Set(board, "kousinsumi", kousinsumi = new GameObject("kousinsumi"));
        Host.Set(board, "kousinkaburi", kousinkaburi = new GameObject("kousinkaburi"));
        kousinsumi.SetActive(false);
        kousinkaburi.SetActive(false);
        Host.Frame();
        return board;
    }

    /// <summary>
    /// Reads places one to five in order, so index i in the result is place i+1.
    /// </summary>
    static float[] Times(string prefix) =>
        new[] { 1, 2, 3, 4, 5 }.Select(i => PlayerPrefs.GetFloat(prefix + "ランキング" + i + "位")).ToArray();

    [Fact]
    public void ClearTextsShowTheTimeTheHintAndTheRank()
    {
        Make<Timer>("TimerController").time = 83.46f;
        var clear = Make<Text>("Clear");
        clear.gameObject.AddComponent<Clear>();
        var hint = Make<Text>("Cleartext");
        hint.gameObject.AddComponent<Cleartext>();
        var rank = Make<Text>("Cleartext2");
        var ranker = rank.gameObject.AddComponent<Cleartext2>();
        Host.Set(ranker, "ATime", 83.46f);
        Host.Set(ranker, "Srank", "S");
        Host.Set(ranker, "Brank", "B");
        Host.Frame();
        // 83.46 is shown with one decimal as 83.5, and an ATime of 83.46 earns the S rank.
        Assert.Equal("Clear Time is …83.5", clear.text);
        Assert.EndsWith("また、Lを押すと…", hint.text);
        Assert.Equal("S", rank.text);
        // After Reset a slower 110.01 is checked: the hint gets no line break and the rank falls
        // to B.
        Host.Reset();
        Make<Timer>("TimerController").time = 110.01f;
        hint = Make<Text>("Cleartext");
        hint.gameObject.AddComponent<Cleartext>();
        rank = Make<Text>("Cleartext2");
        Host.Set(rank.gameObject.AddComponent<Cleartext2>(), "Brank", "B");
        Host.Frame();
        Assert.DoesNotContain("\n", hint.text);
        Assert.Equal("B", rank.text);
    }

    [Fact]
    public void ATopFiveTimeIsEnteredInOrderAndTheLastFallsOff()
    {
        Board<Data>(60);
        Assert.True(kousin.activeInHierarchy);
        field.text = "Neo";
        Host.Frame(KeyCode.LeftControl);
        // Entering 60 into the starting board of 54.5, 70, 111, 150 and 1000 puts it second and
        // pushes 1000 off the end. The new name is saved under "2" and the old second name moves
        // to "3".
        Assert.Equal(new[] { 54.5f, 60, 70, 111, 150 }, Times(""));
        Assert.Equal("Neo", PlayerPrefs.GetString("2"));
        Assert.Equal("Random-chan", PlayerPrefs.GetString("3"));
        Assert.True(kousinsumi.activeInHierarchy);
        Assert.False(field.interactable);
    }

    [Fact]
    public void ANameAlreadyOnTheBoardIsRefused()
    {
        var board = Board<Data>(60);
        field.text = "Lumen";
        Host.Frame(KeyCode.LeftControl);
        // A name already on the board shows kousinkaburi and plays the sound. It leaves the times
        // unchanged and keeps the field open for another try.
        Assert.True(kousinkaburi.activeInHierarchy);
        Assert.True(board.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new[] { 54.5f, 70, 111, 150, 1000 }, Times(""));
        Assert.True(field.interactable);
    }

    [Fact]
    public void ATimeWorseThanFifthOpensNoEntry()
    {
        // 1000.5 is slower than the fifth time of 1000, so kousin stays hidden and the field stays
        // locked; even LeftControl leaves the fifth time at 1000.
        Board<Data>(1000.5f);
        Assert.False(kousin.activeInHierarchy);
        Assert.False(field.interactable);
        field.text = "Slow";
        Host.Frame(KeyCode.LeftControl);
        Assert.Equal(1000, Times("")[4]);
    }

    [Fact]
    public void Data2AndData3KeepTheirOwnBoardsOverTheSavedOnes()
    {
        // The saved first place of 10 under prefix "2" is kept, and 45 goes in second above the
        // board's own 49, 200 and 300.
        PlayerPrefs.SetFloat("2ランキング1位", 10);
        PlayerPrefs.SetString("2-1", "Ace");
        Board<Data2>(45);
        field.text = "Neo";
        Host.Frame(KeyCode.LeftControl);
        Assert.Equal(new[] { 10f, 45, 49, 200, 300 }, Times("2"));
        Assert.Equal("Ace", PlayerPrefs.GetString("2-1"));
        Host.Reset();
        // For Data3, 150 lands between 140 and 164, so the name is written under "3-2".
        Board<Data3>(150);
        field.text = "Neo";
        Host.Frame(KeyCode.LeftControl);
        Assert.Equal(new[] { 140f, 150, 164, 500, 1000 }, Times("3"));
        Assert.Equal("Neo", PlayerPrefs.GetString("3-2"));
    }
}
