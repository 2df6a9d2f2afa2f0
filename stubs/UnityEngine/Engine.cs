// Stand-in of the Unity engine's loop, scenes, time, log, storage, JSON and resources, for
// running the scripts outside the engine. It holds no scene: the host sets a builder that
// creates each scene's objects, and runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    // The host's side of the engine.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static float gameTime;

        // Builds the objects of the scene of that name; set by the host.
        public static Action<string> SceneBuilder;

        // Runs one frame of that many seconds: due Invoke calls, then Start and Update of the
        // scripts of active objects.
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            gameTime += Time.deltaTime;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.RunDueInvokes();
            }
            behaviours = behaviours.Where(b => b.gameObject.activeInHierarchy).ToList();
            // Where is lazy: a script whose scene an earlier one ended in this frame is skipped.
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && objects.Contains(b.gameObject)))
            {
                if (!behaviour.awake)
                {
                    behaviour.Wake();
                }
                behaviour.started = true;
                behaviour.Message("Start", null);
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => objects.Contains(b.gameObject)))
            {
                behaviour.Message("Update", null);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        // Ends the current scene's objects, but those kept with DontDestroyOnLoad, and builds the scene.
        public static void LoadScene(string sceneName)
        {
            List<GameObject> kept = Engine.objects.Where(o => o.dontDestroyOnLoad).ToList();
            Engine.objects.RemoveAll(o => !kept.Any(o.IsUnder));
            active = new Scene { name = sceneName };
            Console.WriteLine("[scene] " + sceneName);
            Engine.SceneBuilder(sceneName);
        }
    }
}

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        // Set by the host, as the phone's storage is: a folder with no separator at its end.
        public static string persistentDataPath = "";
    }

    // Public fields to JSON and back, as the engine's JsonUtility.
    public static class JsonUtility
    {
        static JsonSerializerOptions Options(bool prettyPrint)
        {
            return new JsonSerializerOptions { IncludeFields = true, WriteIndented = prettyPrint };
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), Options(prettyPrint));
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, Options(false));
        }
    }

    // Loads an asset shipped in a Resources folder beside the program; null where there is none.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            bool found = Directory.Exists(folder)
                && Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length > 0;
            return found ? new T { name = Path.GetFileName(path) } : null;
        }
    }
}
