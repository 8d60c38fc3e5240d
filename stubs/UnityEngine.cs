// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), written from the
// calls of the game's scripts: objects and components, a frame loop with Awake, Start, Update and Invoke,
// PlayerPrefs, scenes in a build order, touches and sound. It renders and plays nothing: what a player would
// see or hear is printed, a line each. Engine is the host's side: it sets the build order, learns of each
// scene load to set up that scene's objects, and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const int FramesPerSecond = 60;
        public static string[] BuildOrder = new string[0];
        public static Action<string> SceneLoaded;
        public static int ActiveScene = -1;
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(double at, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        static int frames;

        static double Time => (double)frames / FramesPerSecond;

        /// <summary>The active scene's behaviours.</summary>
        public static IEnumerable<MonoBehaviour> Behaviours => behaviours;

        internal static void Add(MonoBehaviour behaviour) => behaviours.Add(behaviour);

        internal static void Schedule(MonoBehaviour target, string method, float seconds) => invokes.Add((Time + seconds, target, method));

        public static void Load(int index)
        {
            if (index < 0 || index >= BuildOrder.Length)
            {
                Console.WriteLine("[error] no scene " + index + " in the build order");
                return;
            }
            // The scene changes at once, inside this call, and the old behaviours are only dropped
            // from the list. Unity's SceneManager.LoadScene finishes the load in the next frame
            // instead.
            behaviours.Clear();
            invokes.Clear();
            ActiveScene = index;
            Console.WriteLine("[scene] " + BuildOrder[index]);
            SceneLoaded?.Invoke(BuildOrder[index]);
        }

        /// <summary>One frame: Awake then Start for new behaviours, Update for all, then the invokes that are due.</summary>
        public static void Frame()
        {
            var all = behaviours.ToList();
            var fresh = all.Where(started.Add).ToList();
            // Awake runs here, on the first frame after AddComponent, just before Start. Unity
            // calls Awake of a component on an active object inside AddComponent itself.
            fresh.ForEach(b => Call(b, "Awake"));
            fresh.ForEach(b => Call(b, "Start"));
            all.ForEach(b => Call(b, "Update"));
            frames++;
            foreach (var due in invokes.Where(i => i.at <= Time + 1e-6).ToList())
            {
                invokes.Remove(due);
                Call(due.target, due.method);
            }
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds * FramesPerSecond); i > 0; i--)
                Frame();
        }

        /// <summary>A new game: no scenes, objects, saved values, touches or time.</summary>
        public static void Reset()
        {
            BuildOrder = new string[0];
            SceneLoaded = null;
            ActiveScene = -1;
            behaviours.Clear();
            started.Clear();
            invokes.Clear();
            frames = 0;
            PlayerPrefs.DeleteAll();
            Input.touches = new Touch[0];
            AudioListener.volume = 1;
        }

        // A behaviour whose scene has gone gets no more calls.
        static void Call(MonoBehaviour target, string method)
        {
            // Update and invokes reach a behaviour even after its GameObject is hidden with
            // SetActive(false), unlike Unity, which skips behaviours on inactive objects.
            if (behaviours.Contains(target))
                target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool shown = true;

        public GameObject(string name) { this.name = name; }

        public bool active { get { return shown; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            shown = value;
            Console.WriteLine((value ? "[shown] " : "[hidden] ") + name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                Engine.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);

        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static int GetInt(string key) => saved.TryGetValue(key, out var value) && value is int number ? number : 0;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static string GetString(string key, string defaultValue) => saved.TryGetValue(key, out var value) && value is string text ? text : defaultValue;
        public static void SetString(string key, string value) => saved[key] = value;
        public static bool HasKey(string key) => saved.ContainsKey(key);
        public static void DeleteAll() => saved.Clear();
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            int index = Array.IndexOf(Engine.BuildOrder, name);
            if (index < 0)
                Console.WriteLine("[error] no scene " + name + " in the build order");
            else
                Engine.Load(index);
        }

        public static void OpenURL(string url) => Console.WriteLine("[url] " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("[error] " + message);
    }

    public class Sprite : Object { }

    public class Texture : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        Texture texture;

        public Texture mainTexture
        {
            get { return texture; }
            set { texture = value; Console.WriteLine("[texture] " + name + ": " + value?.name); }
        }
    }

    public class Renderer : Component
    {
        Material shared;

        public Material material => shared ??= new Material { name = name };
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            // At volume 0 nothing is printed, whereas Unity still plays the clip, silently.
            if (AudioListener.volume > 0)
                Console.WriteLine("[sound] " + clip?.name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>The host sets the touches of a frame.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;
    }

    /// <summary>A screen image; pixelInset is its rectangle on the screen.</summary>
    public class GUITexture : Component
    {
        public Rect pixelInset;

        /// <summary>
        /// Only pixelInset, in screen pixels, is tested here; Unity also places a GUITexture on
        /// screen by its transform position.
        /// </summary>
        public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string value;

        public string text
        {
            get { return value; }
            set { this.value = value; Console.WriteLine("[text] " + name + ": " + value); }
        }
    }

    public class Image : Component
    {
        Sprite shown;

        public Sprite sprite
        {
            get { return shown; }
            set { shown = value; Console.WriteLine("[image] " + name + ": " + value?.name); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.ActiveScene };
    }
}
