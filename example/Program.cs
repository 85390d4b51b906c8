// The example: does the host's part for the scripts in src/. It lays out scene 0, plays the
// logo's end, lays out scene 1 when a script loads it, runs frames of a tenth of a second and
// passes clicks in: dotnet run --project example -- [STEP...], where a number runs that many
// seconds and any other word clicks the first active object of that name ("A/B" paths allowed).
// After the last step it prints every active Text and quits, which saves PlayerPrefs.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const float FrameLength = 0.1f;

    public static void Main(string[] steps)
    {
        SceneManager.sceneLoaded = Scenes.Load;
        // The host's animation part: the logo has played to its end state.
        Scenes.Logo().GetComponent<Animator>().Play("LogoEndAnim", 0);
        Run(0.2f);
        foreach (string step in steps)
        {
            if (float.TryParse(step, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Run(seconds);
            else Click(step);
        }
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>()) Console.WriteLine(text.name + ": " + text.text);
        Application.Quit();
    }

    public static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds / FrameLength); frame++) Engine.RunFrame(FrameLength);
    }

    /// <summary>
    /// A toggle flips, which calls the handler the scene wires to it; any other object gets
    /// OnMouseUpAsButton, unless its collider is off.
    /// </summary>
    public static void Click(string name)
    {
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("No active object named " + name);
            return;
        }
        Toggle toggle = target.GetComponent<Toggle>();
        BoxCollider2D collider = target.GetComponent<BoxCollider2D>();
        if (toggle != null) toggle.isOn = !toggle.isOn;
        else if (collider == null || collider.enabled) target.SendMessage("OnMouseUpAsButton");
    }
}
