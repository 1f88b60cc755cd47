// Test helper: each test starts the game as the start does (example's scene builder, a fresh
// data folder, scene 0), then drives it through the start's own commands.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class game_fixture : IDisposable
{
    protected readonly string data_folder = Path.Combine(Path.GetTempPath(), "game_test_" + Guid.NewGuid().ToString("N"));

    protected game_fixture()
    {
        Engine.Reset();
        UnityEngine.Random.InitState(1);
        Application.persistentDataPath = data_folder;
        Application.platform = RuntimePlatform.WindowsPlayer;
        Directory.CreateDirectory(data_folder);
        scene_builder.register();
    }

    /// <summary>Loads a scene as the game does and lets it start.</summary>
    protected void load(int index)
    {
        SceneManager.LoadScene(index);
        Engine.Frames(1);
    }

    /// <summary>Runs one of the start's commands (README) and returns what it prints.</summary>
    protected static string run(string line) { return Program.command(line); }

    protected static T find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    public void Dispose()
    {
        Assert.Empty(Engine.Errors);
        Engine.Reset();
        try { Directory.Delete(data_folder, true); } catch (IOException) { }
    }
}
