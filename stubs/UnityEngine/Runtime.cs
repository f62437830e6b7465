// Stands in for the Unity engine, which cannot run here: its static services, with only the members
// that the project calls, and Engine, the stand-in's own frame loop that a game's engine would run.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        private static readonly System.Random s_random = new System.Random();

        public static float value => (float)s_random.NextDouble();

        public static int Range(int minInclusive, int maxExclusive) => s_random.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        private static readonly Stopwatch s_sinceStartup = Stopwatch.StartNew();

        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        public static int frameCount { get; internal set; }

        public static float realtimeSinceStartup => (float)s_sinceStartup.Elapsed.TotalSeconds;
    }

    public static class Application
    {
        // The stand-in's data folders live under the temporary folder, one set for each process.
        private static readonly string s_root = Path.Combine(Path.GetTempPath(), "UnityEngine", Process.GetCurrentProcess().Id.ToString());

        public static bool isEditor => false;

        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(s_root, "Persistent")).FullName;

        public static string streamingAssetsPath => Directory.CreateDirectory(Path.Combine(s_root, "StreamingAssets")).FullName;
    }

    public static class SystemInfo
    {
        public static string processorType => RuntimeInformation.ProcessArchitecture + " x" + Environment.ProcessorCount;

        /// <summary>
        /// In megabytes; 0 where the system does not say.
        /// </summary>
        public static int systemMemorySize
        {
            get
            {
                string line = File.Exists("/proc/meminfo")
                    ? File.ReadLines("/proc/meminfo").FirstOrDefault(entry => entry.StartsWith("MemTotal:"))
                    : null;
                return line == null ? 0 : (int)(long.Parse(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)[1]) / 1024);
            }
        }
    }

    public static class Input
    {
        private static readonly HashSet<string> s_buttonsDown = new HashSet<string>();

        public static bool GetButtonDown(string buttonName) => s_buttonsDown.Contains(buttonName);

        /// <summary>
        /// No controller is connected to the stand-in.
        /// </summary>
        public static string[] GetJoystickNames() => new string[0];

        /// <summary>
        /// The stand-in's own: the player presses the button, and it is down during the next frame.
        /// </summary>
        public static void PressButton(string buttonName) => s_buttonsDown.Add(buttonName);

        internal static void EndFrame() => s_buttonsDown.Clear();
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);

        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json);
    }

    /// <summary>
    /// The stand-in's own: RunFrame plays one frame of the engine, Start once for each enabled
    /// behaviour, then Update for each, with Time advanced.
    /// </summary>
    public static class Engine
    {
        private static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();

        internal static void Register(MonoBehaviour behaviour) => s_behaviours.Add(behaviour);

        public static void RunFrame(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            foreach (MonoBehaviour behaviour in s_behaviours.Where(behaviour => behaviour.isActiveAndEnabled && !behaviour.m_started).ToList())
            {
                behaviour.m_started = true;
                Object.Invoke(behaviour, "Start");
            }

            foreach (MonoBehaviour behaviour in s_behaviours.Where(behaviour => behaviour.isActiveAndEnabled).ToList())
            {
                Object.Invoke(behaviour, "Update");
            }

            Input.EndFrame();
        }
    }
}
