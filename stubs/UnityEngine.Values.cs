// Stand-in for the game engine's value types and services (namespace UnityEngine): vectors and
// colours, Random, Time, Mathf, Debug, PlayerPrefs (kept in a plain text file), and the Social
// API with a local leaderboard. Only what the scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Holds no fields in this stub, so identity is an empty value; Unity's Quaternion has x, y, z
    /// and w, and its identity has w = 1.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color operator +(Color x, Color y) { return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a); }

        public static Color operator -(Color x, Color y) { return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a); }

        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color32(Color c) { return new Color32(Channel(c.r), Channel(c.g), Channel(c.b), Channel(c.a)); }

        static byte Channel(float value) { return (byte)Math.Round(Math.Clamp(value, 0f, 1f) * 255); }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
    }

    /// <summary>
    /// deltaTime is a writable field here, set by the host each frame, where Unity's Time.deltaTime
    /// is a read-only property the engine sets.
    /// </summary>
    public static class Time
    {
        /// <summary>The length of the current frame, set by Engine.RunFrame.</summary>
        public static float deltaTime;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) { generator = new System.Random(seed); }

        /// <summary>min to max - 1; min when the range is empty.</summary>
        public static int Range(int min, int max) { return min >= max ? min : generator.Next(min, max); }

        /// <summary>Between min and max, both included, whichever of them is larger.</summary>
        public static float Range(float min, float max) { return min + (max - min) * (generator.Next((1 << 24) + 1) / (float)(1 << 24)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>
    /// Typed keys in memory; Save writes them to playerprefs.txt in the working directory, one
    /// "type key value" line each, and the next run reads that file back.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static readonly Dictionary<string, object> values = Load();

        static Dictionary<string, object> Load()
        {
            var loaded = new Dictionary<string, object>();
            if (!File.Exists(FileName)) return loaded;
            foreach (string line in File.ReadAllLines(FileName))
            {
                string[] parts = line.Split('\t', 3);
                if (parts.Length < 3) continue;
                if (parts[0] == "int") loaded[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                else if (parts[0] == "float") loaded[parts[1]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                else loaded[parts[1]] = parts[2];
            }
            return loaded;
        }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in values)
            {
                string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
                lines.Add(type + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(FileName, lines);
        }

        public static int GetInt(string key) { return values.TryGetValue(key, out object value) && value is int i ? i : 0; }

        public static float GetFloat(string key) { return values.TryGetValue(key, out object value) && value is float f ? f : 0f; }

        public static string GetString(string key) { return values.TryGetValue(key, out object value) && value is string s ? s : ""; }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static void SetFloat(string key, float value) { values[key] = value; }

        public static void SetString(string key, string value) { values[key] = value; }

        public static void DeleteAll() { values.Clear(); }
    }

    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            SocialPlatforms.Local.ReportScore(score, board);
            callback(true);
        }

        public static void ShowLeaderboardUI() { SocialPlatforms.Local.ShowLeaderboardUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>The local social platform: each board keeps its best score.</summary>
    public static class Local
    {
        internal static readonly SortedDictionary<string, long> boards = new SortedDictionary<string, long>();

        internal static void ReportScore(long score, string board)
        {
            if (!boards.TryGetValue(board, out long best) || score > best) boards[board] = score;
        }

        internal static void ShowLeaderboardUI()
        {
            foreach (var board in boards) Console.WriteLine("Leaderboard " + board.Key + ": " + board.Value);
        }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        /// <summary>
        /// The old name is dropped; Unity's attribute keeps it in oldName and loads data that was
        /// saved under that name into the field.
        /// </summary>
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}
