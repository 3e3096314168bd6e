// Stand-in for Unity's value types, assets, renderers, sound, Time, Random, PlayerPrefs, Resources
// and Social (sign-in, achievements, leaderboard), written from what the game's scripts call. There
// is no screen, speaker or online service: a sound, a log line, a sign-in and a report each print
// one line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        /// <summary>
        /// Exact float comparison here. Unity's Vector2 == counts vectors as equal when they differ
        /// by less than about 1e-5.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public override bool Equals(object o) => o is Vector2 v && this == v;
        public override int GetHashCode() => (x, y).GetHashCode();
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);
        public static float value => (float)generator.NextDouble();
        public static int Range(int min, int max) => generator.Next(min, max);
        /// <summary>
        /// value is below 1, so max is never returned here. Unity's float Range can return max
        /// itself.
        /// </summary>
        public static float Range(float min, float max) => min + value * (max - min);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one frame of 1/60 s here. Unity measures the real time the last frame took, and
        /// Time.time here is just the frame count over 60.
        /// </summary>
        public static float deltaTime => 1f / 60;
        public static float time => Engine.Frame / 60f;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("log: " + message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints, kept in memory for the process. Unity also stores floats and strings and
        /// saves them to disk.
        /// </summary>
        internal static readonly Dictionary<string, int> Values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
    }

    public static class Resources
    {
        /// <summary>
        /// An unknown path throws KeyNotFoundException here. Unity returns null.
        /// </summary>
        public static Object Load(string path) => Engine.Prefabs[path];
        public static Object[] LoadAll(string path) => Engine.Prefabs.Where(p => p.Key.StartsWith(path + "/")).Select(p => (Object)p.Value).ToArray();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class TextMesh : Component
    {
        public string text;
    }

    // Keeps the values it is given; a trigger stays set.
    public class Animator : Behaviour
    {
        internal Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetFloat(string name, float value) => values[name] = value;
        public void SetBool(string name, bool value) => values[name] = value;
        public void SetTrigger(string name) => values[name] = true;
        public float GetFloat(string name) => values.TryGetValue(name, out object v) ? (float)v : 0;
        public bool GetBool(string name) => values.TryGetValue(name, out object v) && (bool)v;
    }

    // Enabling it plays its clip, as Play On Awake does.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            if (enabled)
                Engine.Print("sound: " + clip?.name);
        }

        internal override void Enabled() => Play();
    }

    public class LocalUser
    {
        public void Authenticate(Action<bool> callback)
        {
            Engine.Print("signed in");
            callback(true);
        }
    }

    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Engine.Print($"achievement reported: {achievementID} {progress}");
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Engine.Print($"score reported: {score} to {board}");
            callback(true);
        }
    }
}
