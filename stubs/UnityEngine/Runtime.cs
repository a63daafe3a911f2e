// Stand-in for the Unity engine (UnityEngine): Time, Input, Screen, Camera, Physics, Application,
// Debug, PlayerPrefs and Resources, with only the members the game's scripts call. Time and Input
// come from the frame loop in Engine.cs, which the host drives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }
    public enum ScreenOrientation { Portrait, LandscapeLeft }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Returns the raw frame time in this stub, unlike Unity, which smooths it over recent
        /// frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float time { get { return (float)Engine.now; } }
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Input
    {
        public static Vector3 mousePosition;

        /// <summary>
        /// Only button 0 is tracked in these three calls; any other button always reads false in
        /// this stub, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUp; }
        public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseHeld; }
        public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
    }

    public static class Screen
    {
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
        /// <summary>
        /// The size is fixed by orientation in this stub (720 by 1280 in portrait, swapped
        /// otherwise), unlike Unity, which reports the real screen or window.
        /// </summary>
        public static int width { get { return orientation == ScreenOrientation.Portrait ? 720 : 1280; } }
        public static int height { get { return orientation == ScreenOrientation.Portrait ? 1280 : 720; } }
    }

    /// <summary>A fixed camera: 100 screen pixels a world unit, the screen's centre at the origin.</summary>
    public class Camera
    {
        const float PixelsPerUnit = 100;
        static readonly Camera _main = new Camera();

        public static Camera main { get { return _main; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit, (p.y - Screen.height / 2f) / PixelsPerUnit, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            return new Vector3(p.x * PixelsPerUnit + Screen.width / 2f, p.y * PixelsPerUnit + Screen.height / 2f, p.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
    }

    public static class Physics
    {
        /// <summary>Hits what the host says is under the pointer, when it has an enabled collider.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            GameObject target = Engine.PointerTarget;
            if (!Engine.Hittable(target)) return false;
            hit.transform = target.transform;
            hit.collider = target.GetComponent<Collider>();
            // The hit point is the target's position, not where a ray meets its collider as in
            // Unity; the ray argument is never read.
            hit.point = target.transform.position;
            return true;
        }
    }

    public static class Application
    {
        public static bool isEditor { get { return false; } }
        public static int loadedLevel { get { return Engine.loadedLevel; } }
        /// <summary>This machine has no network.</summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }

        public static void OpenURL(string url) { Engine.Out.WriteLine("Open URL: " + url); }
        public static AsyncOperation LoadLevelAsync(int index) { return Engine.LoadSceneAsync(index); }
        public static void Quit() { Engine.Quit(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Out.WriteLine(message); }
        public static void LogError(object message) { Engine.Out.WriteLine("Error: " + message); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>An asset the host registered, else a text file in the Resources folder, else null.</summary>
        public static Object Load(string path)
        {
            Object asset;
            if (Engine.assets.TryGetValue(path, out asset)) return asset;
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            foreach (string ext in new[] { ".json", ".txt", ".xml", ".bytes" })
            {
                string file = Path.Combine(dir, path + ext);
                if (File.Exists(file)) return new TextAsset { name = path, text = File.ReadAllText(file) };
            }
            return null;
        }
    }

    /// <summary>Kept in memory, written to Engine.PlayerPrefsPath by Save and read back by the next run.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> _values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (_values == null) Load();
                return _values;
            }
        }

        internal static void Unload() { _values = null; }

        static void Load()
        {
            _values = new Dictionary<string, object>();
            if (!File.Exists(Engine.PlayerPrefsPath)) return;
            foreach (string line in File.ReadAllLines(Engine.PlayerPrefsPath))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Uri.UnescapeDataString(parts[1]), value = Uri.UnescapeDataString(parts[2]);
                if (parts[0] == "int") _values[key] = int.Parse(value, CultureInfo.InvariantCulture);
                else if (parts[0] == "float") _values[key] = float.Parse(value, CultureInfo.InvariantCulture);
                else _values[key] = value;
            }
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
                string value = Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                lines.Add(type + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(value));
            }
            File.WriteAllLines(Engine.PlayerPrefsPath, lines);
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }

        public static float GetFloat(string key) { return GetFloat(key, 0); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static void SetFloat(string key, float value) { Values[key] = value; }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { Values[key] = value; }
    }
}
