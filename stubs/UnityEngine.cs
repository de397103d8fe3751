// Stand-in for the Unity engine, which can't be had here: only what the game's scripts and the
// player call. Engine.Frame() runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Fixed at 1/30 s per frame, whereas Unity's Time.deltaTime varies from frame to frame.
        /// </summary>
        public const float deltaTime = 1 / 30f;
        // Builds the objects of the scene with this name, as its scene file would.
        public static Action<string> BuildScene;
        public static string scene;
        internal static string next;
        static float time;
        internal static List<Component> components = new();
        internal static List<(GameObject owner, IEnumerator routine, float wake)> routines = new();

        public static void Reset()
        {
            Destroy(true);
            PlayerPrefs.prefs.Clear();
            next = null;
        }

        // Every object goes away, or those not passed to DontDestroyOnLoad.
        static void Destroy(bool all)
        {
            foreach (var c in components.Where(c => all || !c.gameObject.kept).ToList())
            {
                c.destroyed = c.gameObject.destroyed = true;
                components.Remove(c);
            }
        }

        internal static void Run(GameObject owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        public static void Frame()
        {
            var behaviours = components.OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.started && b.gameObject.activeSelf))
            {
                b.started = true;
                b.Call("Start");
            }
            // Update, like Start above, ignores the behaviour's enabled flag, whereas Unity calls
            // neither on a disabled behaviour.
            foreach (var b in behaviours.Where(b => b.started && b.gameObject.activeSelf))
                b.Call("Update");
            time += deltaTime;
            var waiting = routines;
            routines = new();
            // Routines keep running while their object is inactive, whereas Unity stops a
            // GameObject's coroutines when it is deactivated.
            foreach (var r in waiting.Where(r => !r.owner.destroyed))
                if (r.wake > time)
                    routines.Add(r);
                else
                    Run(r.owner, r.routine);
            if (next != null)
            {
                Destroy(false);
                scene = next;
                next = null;
                BuildScene(scene);
            }
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, an object that went away equals null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Unity also accepts a component here and keeps its GameObject, whereas this stub throws
        /// on anything but a GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.components.OfType<T>().FirstOrDefault(c => (c as Component).gameObject.activeSelf);
    }

    public class GameObject : Object
    {
        internal bool kept;
        public bool activeSelf { get; private set; } = true;
        public Transform transform;

        public GameObject() { transform = new Transform { gameObject = this }; }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            Engine.components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);

        public void StartCoroutine(IEnumerator routine) => Engine.Run(gameObject, routine);
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public int childCount => children.Count;

        /// <summary>
        /// Only appends to the new parent's list, whereas Unity also removes the transform from its
        /// old parent.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only, whereas Unity writes PlayerPrefs to storage.
        /// </summary>
        internal static Dictionary<string, int> prefs = new();
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine("plays " + clip.name);
        public void Stop() => Console.WriteLine("stops " + clip.name);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("opens " + url);
    }

    public static class Social
    {
        public static void ShowLeaderboardUI() => Console.WriteLine("shows the leaderboard");
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.next = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour { }
}
