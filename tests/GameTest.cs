using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a fresh engine, fresh game statics and an empty save folder.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateTempSubdirectory().FullName);
        EngineHost.Reset();
        Main.main = null;
        Loading.instance = null;
        Loading.LevelToLoad = string.Empty;
        Board.board = null;
        BoardEditor.instance = null;
        Dialogs.Modals.Clear();
        UIDisableInput.Enabled = true;
        LoadingScene.Register();
    }

    protected static string SavePath
    {
        get { return Path.Combine(new MainConfig().GetSaveFolder(), "save.dat"); }
    }

    /// <summary>
    /// Loads the boot scene, lets the test set up MainConfig as the scene would, and runs until Main has started.
    /// </summary>
    protected static void Boot(Action<MainConfig> configure = null)
    {
        EngineHost.LoadScene("loading");
        if (configure != null) configure(EngineHost.Active<LoadingScreen>()[0].MainObject.GetComponent<MainConfig>());
        Frames(2);
    }

    protected static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++) EngineHost.Step(1 / 60f, keys);
    }

    protected static void Run(float seconds)
    {
        Frames((int)Math.Ceiling(seconds * 60));
    }

    protected static void WriteSave(SaveData data)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(SavePath));
        using (BsonWriter writer = new BsonWriter(File.Create(SavePath))) new JsonSerializer().Serialize(writer, data);
    }

    protected static JObject ReadSave()
    {
        using (BsonReader reader = new BsonReader(File.OpenRead(SavePath))) return JObject.Load(reader);
    }
}
