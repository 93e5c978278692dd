/*
 * Covers five goal components, each loading its own scene when the Player touches it, and the
 * Timer that keeps counting across stage loads.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The goals and the play-time timer.</summary>
public class GoalTests : Scene
{
    [Fact]
    public void EachGoalLoadsItsSceneWhenThePlayerTouchesIt()
    {
        // ClearPointEX3 is given its erea value of EX3 by name, and that is the scene the test
        // then expects it to load.
        var goals = new (Func<GameObject> make, string scene)[]
        {
            (() => Make<ClearPoint>("Goal").gameObject, "Main2"),
            (() => Make<ClearPoint2>("Goal").gameObject, "Clear"),
            (() => Make<ClearPointEX>("Goal").gameObject, "ClearEX"),
            (() => Make<ClearPointEX2>("Goal").gameObject, "EX2"),
            (() => { var g = Make<ClearPointEX3>("Goal"); Host.Set(g, "erea", "EX3"); return g.gameObject; }, "EX3"),
        };
        foreach (var (make, scene) in goals)
        {
            // Reset rebuilds the scene each time, so one goal's load cannot affect the next goal.
            Host.Reset();
            var goal = make();
            // A Tama touch must leave the active scene name as it was at the start.
            Touch(goal, "OnTriggerEnter2D", new GameObject("Tama") { tag = "Tama" });
            Host.Frame();
            Assert.Equal("", SceneManager.GetActiveScene().name);
            Touch(goal, "OnTriggerEnter2D", new GameObject("Player") { tag = "Player" });
            Host.Frame();
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void TimerCountsInTheStagesAcrossLoadsAndLetsGoOnClear()
    {
        Host.Scene("Main2", () =>
        {
            var timer = Make<Timer>("TimerController");
            Make<Text>("Timer").transform.parent = timer.transform;
        });
        Host.Load("Main2");
        Host.Frames(60);
        var text = GameObject.Find("Timer").GetComponent<Text>();
        // 60 frames show 1.0 and 91 frames show 1.5, so the text has one decimal.
        Assert.Equal("経過時間　1.0", text.text);
        SceneManager.LoadScene("Main3");
        Host.Frames(31);
        Assert.Equal("経過時間　1.5", text.text);
        SceneManager.LoadScene("Clear");
        Host.Frames(30);
        // Reading 92/60 after 121 frames means the time stopped growing soon after the Clear load.
        Assert.Equal(92 / 60f, GameObject.Find("TimerController").GetComponent<Timer>().time, 4);
        SceneManager.LoadScene("Menu");
        Host.Frame();
        // Loading Menu removes the TimerController that survived the earlier loads.
        Assert.Null(GameObject.Find("TimerController"));
    }
}
