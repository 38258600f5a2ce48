// Stand-in for the Unity engine (namespace UnityEngine): only the members that the scripts in
// src/ call, and a plain player loop that a host drives. No renderer, no sound, no input device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The player loop: the host sets the build list and the scene builder, loads a scene and
    /// plays frames.
    /// </summary>
    public static class Engine
    {
        public const float Step = 0.02f;
        public static string[] Scenes;
        public static Action<int> Build;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static KeyCode Key;
        public static bool Quit;
        internal static int next = -1;
        static int frame;
        static float clock;
        static readonly List<(IEnumerator routine, float at, int frame)> routines = new List<(IEnumerator, float, int)>();

        /// <summary>
        /// Drops the loaded scene with its coroutines and builds scene index of the build list.
        /// </summary>
        public static void Load(int index)
        {
            Console.WriteLine("[device] loads scene " + index + " (" + Scenes[index] + ")");
            Objects.Clear();
            routines.Clear();
            next = -1;
            Application.loadedLevel = index;
            Build(index);
        }

        /// <summary>
        /// Start once, then Update, on each enabled script of an active object in the order the
        /// components were added; then the coroutines whose wait is over; then a requested load.
        /// </summary>
        public static void Frame()
        {
            clock += Time.deltaTime;
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in Scripts().Where(s => s.started))
            {
                script.Call("Update");
            }
            foreach (var r in routines.ToArray())
            {
                if (r.frame < frame && clock >= r.at)
                {
                    routines.Remove(r);
                    Run(r.routine);
                }
            }
            frame++;
            Key = KeyCode.None;
            if (next >= 0)
            {
                Load(next);
            }
        }

        /// <summary>
        /// Plays the frames of that many seconds.
        /// </summary>
        public static void Play(float seconds)
        {
            for (var i = 0; i < Math.Round(seconds / Step); i++)
            {
                Frame();
            }
        }

        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((routine, clock + (routine.Current is WaitForSeconds w ? w.seconds : 0), frame));
            }
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return Objects.ToArray().Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).Where(s => s.enabled);
        }
    }

    public class GameObject
    {
        public string name;
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// The first active object of the loaded scene with this name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.Objects.Find(o => o.activeSelf && o.name == name);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>()
        {
            return gameObject.components.OfType<T>().FirstOrDefault();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>
        /// Runs the routine to its first yield now; the player loop resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Plays nothing: there is no sound here.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public void Play()
        {
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => Engine.Step * timeScale;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        /// <summary>
        /// True for the one frame in which the host holds the key down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return key == Engine.Key;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void OpenURL(string url)
        {
            Console.WriteLine("[device] opens " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("[device] quits the application");
            Engine.Quit = true;
        }

        /// <summary>
        /// The scene is swapped in at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Engine.next = index;
        }

        public static void LoadLevel(string name)
        {
            LoadLevel(Array.IndexOf(Engine.Scenes, name));
        }
    }

    /// <summary>
    /// Saved ints in a text file, one key=value a line: the file named by the environment variable
    /// PLAYERPREFS, else PlayerPrefs.txt in the working folder. It is read on each call.
    /// </summary>
    public static class PlayerPrefs
    {
        static string path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";

        static Dictionary<string, string> Read()
        {
            var prefs = new Dictionary<string, string>();
            foreach (var line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                var at = line.IndexOf('=');
                if (at > 0)
                {
                    prefs[line.Substring(0, at).Trim()] = line.Substring(at + 1).Trim();
                }
            }
            return prefs;
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Read().TryGetValue(key, out var value) && int.TryParse(value, out var number) ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value.ToString();
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }
}
