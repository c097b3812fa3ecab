// Stand-in for the Unity engine's value types and static services (vectors, colours, Mathf,
// Random, Time, Input, Debug, Application, PlayerPrefs, JsonUtility, WWW).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0f)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /// <summary>
        /// Drops trailing zeros, so a position prints as (4, 3.18, 0). Unity prints a fixed number
        /// of decimals, so strings compared against this output only match this stub.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();

        /// <summary>
        /// Only stores the angles. Unlike Unity's Quaternion, it has no x, y, z, w and no rotation
        /// maths.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green => new Color(0, 1, 0);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color red => new Color(1, 0, 0);
        public static Color white => new Color(1, 1, 1);
        public static Color black => new Color(0, 0, 0);

        public override string ToString() => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color32(Color c) => new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));

        static byte Byte(float f) => (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f);

        public static Color32 Lerp(Color32 a, Color32 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color32((byte)(a.r + (b.r - a.r) * t), (byte)(a.g + (b.g - a.g) * t), (byte)(a.b + (b.b - a.b) * t), (byte)(a.a + (b.a - a.a) * t));
        }

        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>
        /// Max is never returned because NextDouble stays below 1, whereas Unity's float Range
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public static class Input
    {
        public static Vector3 mousePosition;

        /// <summary>Set by the host for one frame: the left button went down.</summary>
        public static bool mouseButtonDown;

        /// <summary>
        /// Reports only the left button, through the host's flag, and any other button reads false.
        /// Unity reports the right and middle buttons too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
    }

    public static class Debug
    {
        public static readonly List<string> logged = new List<string>();

        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);

        static void Write(string kind, object message)
        {
            logged.Add(kind + message);
            Console.WriteLine(kind + message);
        }
    }

    public static class Application
    {
        /// <summary>Urls handed to the platform: no browser here.</summary>
        public static readonly List<string> openedUrls = new List<string>();

        /// <summary>The folder named by the PERSISTENT_DATA_PATH setting, created if missing.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "lane-defence-data");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url)
        {
            openedUrls.Add(url);
            Debug.Log("OpenURL " + url);
        }
    }

    /// <summary>Kept in a file under persistentDataPath, so settings last between runs.</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, int> ints = new Dictionary<string, int>();
        }

        static string File => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        static Store Read() => System.IO.File.Exists(File) ? JsonUtility.FromJson<Store>(System.IO.File.ReadAllText(File)) : new Store();

        static void Write(Action<Store> change)
        {
            Store store = Read();
            change(store);
            System.IO.File.WriteAllText(File, JsonUtility.ToJson(store));
        }

        public static float GetFloat(string key) => Read().floats.GetValueOrDefault(key);
        public static int GetInt(string key) => Read().ints.GetValueOrDefault(key);
        /// <summary>
        /// Each Set writes the file at once, whereas Unity keeps changes in memory until Save or
        /// quit.
        /// </summary>
        public static void SetFloat(string key, float value) => Write(s => s.floats[key] = value);
        public static void SetInt(string key, int value) => Write(s => s.ints[key] = value);
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    /// <summary>A real HTTP GET; the http_proxy setting names the proxy it goes through.</summary>
    public class WWW
    {
        readonly Task<string> request;

        public WWW(string url)
        {
            var handler = new HttpClientHandler();
            string proxy = Environment.GetEnvironmentVariable("http_proxy");
            if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
            request = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) }.GetStringAsync(url);
        }

        internal void Wait() => ((IAsyncResult)request).AsyncWaitHandle.WaitOne();

        public string text => request.IsCompletedSuccessfully ? request.Result : "";

        public string error => !request.IsCompleted || request.IsCompletedSuccessfully ? null : request.Exception?.GetBaseException().Message ?? "request timed out";
    }
}
