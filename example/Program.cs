// The start: plays the engine's part. It loads the boot scene "loading", then runs one 1/60 s frame for each
// line of standard input (the KeyCode names held in that frame) and prints the loaded level, the time scale and
// the visible text of every active text object. At the end of input the window loses focus and the game saves.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using DarkTonic.MasterAudio;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

LoadingScene.Register();
EngineHost.LoadScene("loading");
string line;
while ((line = Console.ReadLine()) != null)
{
    List<KeyCode> keys = new List<KeyCode>();
    foreach (string name in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
    {
        KeyCode key;
        if (Enum.TryParse(name, out key)) keys.Add(key);
        else Console.Error.WriteLine("Unknown key: " + name);
    }
    Stopwatch frame = Stopwatch.StartNew();
    EngineHost.Step(1 / 60f, keys.ToArray());
    IEnumerable<string> texts = EngineHost.Active<TMP_Text>().Select(t => t.text.Substring(0, Math.Min(t.text.Length, t.maxVisibleCharacters)));
    Console.WriteLine("[" + Application.loadedLevelName + " x" + Time.timeScale + "] " + string.Join(" | ", texts));
    Thread.Sleep(Math.Max(0, 1000 / 60 - (int)frame.ElapsedMilliseconds));
}
EngineHost.Focus(false);

/// <summary>
/// The game's scenes as the engine would load them.
/// </summary>
public static class LoadingScene
{
    /// <summary>
    /// Registers the boot scene and the audio scene, and the screen modes of this machine.
    /// </summary>
    public static void Register()
    {
        EngineHost.Scenes["loading"] = Build;
        EngineHost.Scenes["musicsfx"] = () => new GameObject("MasterAudio").AddComponent<MasterAudio>();
        Screen.resolutions = new[]
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1600, height = 900 },
            new Resolution { width = 1920, height = 1080 }
        };
    }

    /// <summary>
    /// The boot screen and the inactive Main object it activates.
    /// </summary>
    public static void Build()
    {
        GameObject screen = new GameObject("LoadingScreen");
        LoadingScreen loadingScreen = screen.AddComponent<LoadingScreen>();
        loadingScreen.label = Child(screen, "label").AddComponent<TextMeshPro>();
        loadingScreen.labelcontinue = Child(screen, "labelcontinue").AddComponent<TextMeshPro>();
        loadingScreen.labelcontinue.text = "Click to continue";
        loadingScreen.labelcontinue.gameObject.SetActive(false);
        loadingScreen.Progress = Child(screen, "Progress").AddComponent<tk2dSlicedSprite>();
        GameObject black = Child(screen, "Black");
        loadingScreen.Black = black.AddComponent<SpriteFadeInOut>();
        loadingScreen.Black.Sprite = black.AddComponent<SpriteRenderer>();
        loadingScreen.Black.Sprite.color = new Color(0, 0, 0, 1);

        GameObject mainObject = new GameObject("Main");
        mainObject.SetActive(false);
        Main main = mainObject.AddComponent<Main>();
        main.MainConfig = mainObject.AddComponent<MainConfig>();
        GameObject canvas = Child(mainObject, "Canvas");
        main.MainConfig.Canvas = canvas.AddComponent<Canvas>();
        main.BlackFront = Child(canvas, "BlackFront").AddComponent<Image>();
        main.BlackFront.gameObject.SetActive(false);
        main.MainConfig.BuildVersion = Child(canvas, "BuildVersion").AddComponent<TextMeshProUGUI>();
        loadingScreen.MainObject = mainObject;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }
}
