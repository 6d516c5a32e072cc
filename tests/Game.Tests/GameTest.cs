using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static singletons and saved data, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each starts from empty saved data, boots the example host's start screen and
/// plays through typed commands, as a player would.
/// </summary>
public abstract class GameTest
{
    static GameTest()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "GameTests-" + Environment.ProcessId);
    }

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        File.Delete(GameConstants_CaltaVo.LocalGameDataPath);
        ExampleHost.Boot();
    }

    /// <summary>Runs typed commands, each followed by a frame, as the host's standard input does.</summary>
    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            ExampleHost.Execute(command);
    }

    protected static bool Printed(string text)
    {
        return EngineHost.Printed.Any(line => line.Contains(text));
    }

    /// <summary>The Java call that shows a toast, as the Android bridge stand-in prints it.</summary>
    protected static string Toast(string text)
    {
        return "Toast.makeText(com.unity3d.player.UnityPlayer.currentActivity, " + text + ", 0)";
    }

    /// <summary>Whether the object that ExampleHost.Find names is active in the hierarchy.</summary>
    protected static bool Shown(string name)
    {
        return ExampleHost.Find(name).activeInHierarchy;
    }

    protected static T Find<T>(string name) where T : Component
    {
        return EngineHost.Find(name).GetComponent<T>();
    }
}
