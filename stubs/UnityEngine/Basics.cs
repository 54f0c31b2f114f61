// Stand-in for the Unity engine, which cannot run here: its value types, static services, assets and the audio
// source, with only the members that the game's scripts and the example call. The speaker is a printed line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        // rotates z degrees around z, then x around x, then y around y
        public static Quaternion Euler(float x, float y, float z) => Axis(0f, 1f, 0f, y) * Axis(1f, 0f, 0f, x) * Axis(0f, 0f, 1f, z);

        static Quaternion Axis(float x, float y, float z, float degrees)
        {
            float sin = MathF.Sin(degrees * MathF.PI / 360f);
            return new Quaternion(x * sin, y * sin, z * sin, MathF.Cos(degrees * MathF.PI / 360f));
        }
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

        public static Color red => new Color(1f, 0f, 0f, 1f);
        public static Color black => new Color(0f, 0f, 0f, 1f);
        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        // the keys that are down in this frame; the host sets them
        public static readonly HashSet<string> keysDown = new HashSet<string>();
        public static bool GetKeyDown(string name) => keysDown.Contains(name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool quit { get; private set; }
        /// <summary>
        /// This only sets the flag that Main's loop checks, while a built Unity player closes
        /// instead.
        /// </summary>
        public static void Quit() => quit = true;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for one run, while Unity's PlayerPrefs keep them on disk
        /// between runs.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        bool muted;

        public bool mute
        {
            get => muted;
            set
            {
                if (value != muted) Speaker(value ? "mute on" : "mute off");
                muted = value;
            }
        }

        public void Play() => Speaker("play");
        public void Stop() => Speaker("stop");

        /// <summary>
        /// volumeScale is ignored here, while Unity scales the clip's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (!muted) Speaker("play " + clip.name);
        }

        void Speaker(string what) => Console.WriteLine("(sound) " + gameObject.name + ": " + what);
    }

    // a finished operation: the stand-in's requests are done when Send returns
    public class AsyncOperation
    {
    }
}
