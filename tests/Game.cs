/*
 * Base of the xunit test classes. The constructor gives each test a new temporary save folder,
 * resets the time scale and the activity's call log, and captures the console in output. It then
 * ends any sound manager left from an earlier test, launches, and runs two frames, so each test
 * starts on the menu. Dispose puts the console back. The helpers load a scene and run one frame,
 * find components, and read or set the save's unlock flags.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps static state (scenes, Time, Common, the activity's calls): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test launches the game, as the phone does, with a new save folder; the console is kept.
public abstract class Game : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected Game()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Engine.SceneBuilder = Scenes.Build;
        Time.timeScale = 1;
        AndroidActivity.Calls.Clear();
        Console.SetOut(output);
        // The sound manager outlives scene loads, so the earlier test's one is ended here before
        // launch builds a new one.
        if (SoundManager.Instance != null)
        {
            UnityEngine.Object.Destroy(SoundManager.Instance.gameObject);
        }
        SceneManager.LoadScene(Scenes.Launch);
        Scenes.Run(0.2f);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Scenes.Run(0.1f);
    }

    protected static GamePlay Level1()
    {
        Load("Level1");
        return Find<GamePlay>();
    }

    protected static T Find<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

    protected static bool[] Unlocked { get { return Save.LoadPlaneJson().level_lock_data; } }

    protected static void Trigger(string message, string tag)
    {
        GameObject zone = new GameObject("zone") { tag = tag };
        Find<Player>().gameObject.SendMessage(message, zone.AddComponent<Collider>());
    }

    protected static void Unlock(params int[] levels)
    {
        Data data = Save.LoadPlaneJson();
        foreach (int level in levels)
        {
            // Level numbers start at 1, so index 0 is level 1.
            data.level_lock_data[level - 1] = true;
        }
        Save.SavePlaneJson(data);
    }
}
