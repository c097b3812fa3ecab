using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, with its saved data in a fresh folder and the news address
/// pointed at a closed port, and drives it with the host's commands.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
        GameLoop.loop = 1;
        GameTimer.currentWave = 0;
        TowerSelector.infoScreenOn = false;
        Start();
    }

    /// <summary>A new start of the program, on the same saved data.</summary>
    protected static void Start()
    {
        Engine.Start(Scenes.Names, Scenes.Build);
        Engine.Frame(0f);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static string TextOf(string name) => Get<Text>(name).text;

    protected static bool Exists(string name) => GameObject.Find(name) != null;

    protected static bool Logged(string message) => UnityEngine.Debug.logged.Any(m => m.Contains(message));
}
