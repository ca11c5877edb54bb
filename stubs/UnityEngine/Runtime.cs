// Stand-in for Unity's runtime services: Time, Debug, PlayerPrefs, Application, Input, Resources, scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        /// <summary>
        /// Unlike Unity, which measures the time since the last frame, this returns Engine.Step on
        /// every frame.
        /// </summary>
        public static float deltaTime => Engine.Step;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
    }

    /// <summary>Kept in a JSON file in the data folder; written on Save and when the player stops.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string File => Path.Combine(Application.persistentDataPath, "playerprefs.json");
        static Dictionary<string, JsonElement> Values =>
            values ??= System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, JsonElement>();
        static void Set(string key, object v) => Values[key] = JsonSerializer.SerializeToElement(v);

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out var i) ? i : defaultValue;
        /// <summary>
        /// Unity keeps the type each key was set with, but here only the JSON number is stored. So
        /// a float set to a whole value such as 3f reads back from GetFloat as the default, while
        /// GetInt returns 3.
        /// </summary>
        public static float GetFloat(string key, float defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && !v.TryGetInt32(out _) ? v.GetSingle() : defaultValue;
        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteAll() => Values.Clear();
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }
        /// <summary>Every key with its value, for the player's listing.</summary>
        public static IEnumerable<KeyValuePair<string, string>> All() => Values.OrderBy(p => p.Key).Select(p => new KeyValuePair<string, string>(p.Key, p.Value.ToString()));
        /// <summary>Forgets the values held in memory, so the next read comes from the file (a new launch).</summary>
        public static void Reload() => values = null;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Setting GAME_DATA: the device's data folder.</summary>
        public static string persistentDataPath =>
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("GAME_DATA") ?? Path.Combine(Path.GetTempPath(), "quizgame-data")).FullName;
        /// <summary>The repository's Assets folder (found upwards from the working folder, the binaries or the sources built).</summary>
        public static string dataPath => assets ??= FindAssets();
        static string assets;
        static string FindAssets()
        {
            var built = typeof(Application).Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyMetadataAttribute), false)
                .Cast<System.Reflection.AssemblyMetadataAttribute>().FirstOrDefault(a => a.Key == "RepositoryRoot")?.Value;
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory, built ?? "/" })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "Assets", "StreamingAssets"))) return Path.Combine(d.FullName, "Assets");
            return Path.Combine(Directory.GetCurrentDirectory(), "Assets");
        }
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
        public static bool isEditor => false;
        /// <summary>
        /// This is a plain field that any code may assign, whereas Unity's read-only property
        /// reports the device's connection.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static readonly List<string> OpenedUrls = new List<string>();
        /// <summary>
        /// Unlike Unity, nothing is opened: the address is only recorded in OpenedUrls and printed.
        /// </summary>
        public static void OpenURL(string url) { OpenedUrls.Add(url); Console.WriteLine("[browser] open " + url); }
    }

    public enum KeyCode { None = 0, Escape = 27, Mouse0 = 323 }

    /// <summary>Keys and mouse are set by the player's commands; a key pressed is down for one frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly Dictionary<KeyCode, int> downAt = new Dictionary<KeyCode, int>();
        public static Vector3 mousePosition;
        public static void Press(KeyCode k) { downAt[k] = Time.frameCount; held.Add(k); }
        public static void Release(KeyCode k) => held.Remove(k);
        public static bool GetKeyDown(KeyCode k) => downAt.TryGetValue(k, out var f) && f == Time.frameCount;
        public static bool GetKey(KeyCode k) => held.Contains(k);
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type type)
        {
            if (Engine.Assets.TryGetValue(path, out var make)) { var o = make(); if (type.IsInstanceOfType(o)) return o; }
            // A missing path, or an asset of another type, goes to Engine.Blank instead of giving
            // null as Unity does.
            return Engine.Blank(type, path.Split('/').Last());
        }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { done = true };
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public bool allowSceneActivation = true;
        public bool isDone => done;
        public float progress => done ? 1 : 0.9f;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Built from the machine name, not from the device's hardware identifiers as in Unity.
        /// </summary>
        public static string deviceUniqueIdentifier => "device-" + Environment.MachineName.ToLowerInvariant();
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
        static readonly List<(string name, AsyncOperation op)> pending = new List<(string, AsyncOperation)>();

        public static Scene GetActiveScene() => active;
        public static AsyncOperation LoadSceneAsync(string name)
        {
            if (!Engine.Scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return null; }
            var op = new AsyncOperation();
            pending.Add((name, op));
            return op;
        }

        // At the end of a frame: the first load allowed to activate replaces the scene.
        internal static void Switch()
        {
            var next = pending.FirstOrDefault(p => p.op.allowSceneActivation);
            if (next.name == null) return;
            pending.Clear();
            Load(next.name);
            next.op.done = true;
        }

        /// <summary>Replaces the loaded scene with the named one from the scene table at once.</summary>
        public static void Load(string name)
        {
            Engine.Unload();
            active = new Scene { name = name };
            Console.WriteLine("[scene] " + name);
            Engine.Scenes[name]();
        }
        internal static void Reset() { pending.Clear(); active = default; }
    }
}
