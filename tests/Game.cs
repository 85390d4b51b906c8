using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in and PlayerPrefs are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test afresh on scene 1 as the example lays it out.</summary>
static class Game
{
    public static GameObject Menu(Action before = null)
    {
        Engine.Reset();
        UnityEngine.Random.InitState(7);
        before?.Invoke();
        SceneManager.sceneLoaded = Scenes.Load;
        GameObject menu = Scenes.Menu();
        Program.Run(0.1f);
        return menu;
    }

    /// <summary>The menu with the game panel opened, as StartGame opens it, and its first frame run.</summary>
    public static GameObject Match(Action before = null)
    {
        GameObject gamePanel = Menu(before).Find("GamePanel");
        gamePanel.SetActive(true);
        Program.Run(0.1f);
        return gamePanel;
    }

    public static GameObject Find(this GameObject root, string path)
    {
        return root.transform.Find(path).gameObject;
    }

    public static T Get<T>(this GameObject root, string path)
    {
        return root.Find(path).GetComponent<T>();
    }

    public static Color32 Tint(this GameObject target)
    {
        SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
        return sprite != null ? sprite.color : target.GetComponent<UnityEngine.UI.Image>().color;
    }

    public static void Click(this GameObject target)
    {
        target.SendMessage("OnMouseUpAsButton");
    }

    /// <summary>What the action prints: ads shown, leaderboards, logs.</summary>
    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }
}
