// The start: the host's part only. It builds the Menu scene from its real scripts, as Unity's scene
// would join them, and runs it one frame for each line of standard input: the line names the keys
// held in that frame (KeyCode names, space-separated; an empty line holds none). After each frame it
// prints the active scene, the cursor's row and place, and the story text. It stops at the end of
// input or when the game quits (Escape).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Host.Scene("Menu", BuildMenu);
        Host.Load("Menu");
        string line;
        while (!Host.Quitted && (line = Console.ReadLine()) != null)
        {
            var keys = line.Split(' ', StringSplitOptions.RemoveEmptyEntries)
                .Select(k => Enum.TryParse(k, true, out KeyCode key) ? key : (KeyCode?)null)
                .Where(k => k.HasValue).Select(k => k.Value).ToArray();
            Host.Frame(keys);
            var report = "scene " + SceneManager.GetActiveScene().name;
            var cursor = GameObject.Find("SelectController");
            if (cursor != null)
            {
                var select = cursor.GetComponent<SelectController>();
                report += $" | page {select.a} row {select.i} at {cursor.transform.position}";
            }
            var story = GameObject.Find("Arasugi");
            if (story != null)
            {
                report += " | " + story.GetComponent<Text>().text.Replace("\n", " ");
            }
            Console.WriteLine(report);
        }
    }

    /// <summary>The Menu scene: the title menu, its costume and mode state, the story and the title effects.</summary>
    public static void BuildMenu()
    {
        var cursor = new GameObject("SelectController");
        cursor.AddComponent<AudioSource>();
        cursor.AddComponent<SelectController>();
        var state = new GameObject("ClearGO");
        state.AddComponent<AudioSource>();
        var clearGO = state.AddComponent<ClearGO>();
        foreach (var field in new[] { "ex", "maid", "ganso", "Batu" })
        {
            var shown = new GameObject(field);
            shown.SetActive(false);
            Host.Set(clearGO, field, shown);
        }
        var story = new GameObject("Arasugi");
        story.AddComponent<Text>();
        story.AddComponent<TitleArasugi>();
        new GameObject("HukuController") { tag = "hukucon" }.AddComponent<HukuController>();
        new GameObject("FPS").AddComponent<FPS>();
        new GameObject("Title_end").AddComponent<Title_end>();
        new GameObject("TitleMoji").AddComponent<TitleMoji>();
        new GameObject("TitleRandom").AddComponent<TitleRandom>();
        var cloud = new GameObject("TitleKumo");
        cloud.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        cloud.AddComponent<TitleKumo>();
        var music = new GameObject("TitleBGM");
        music.AddComponent<AudioSource>().volume = 0;
        music.AddComponent<TitleBGM>();
        var blink = new GameObject("KieruMoji");
        blink.AddComponent<Text>();
        blink.AddComponent<KieruMoji>();
        var cover = new GameObject("FADE");
        cover.AddComponent<Image>();
        cover.AddComponent<FADE>();
        var kumoPrefab = Host.Prefab("kumo");
        kumoPrefab.AddComponent<SpriteRenderer>();
        kumoPrefab.AddComponent<kumo>();
        var clouds = new GameObject("KumoController").AddComponent<KumoController>();
        clouds.KumoPrefab = kumoPrefab;
        clouds.itiy = 5;
    }
}
