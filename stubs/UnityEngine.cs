// Stand-in for the Unity engine, which no registry serves: the members that the game's scripts call,
// and Engine, through which a host (the example, the tests) plays the engine's part frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static double time;
        static readonly List<Action> arriving = new List<Action>();
        static readonly List<(double due, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>One frame: what the SDKs had coming arrives, each component gets Start before its
        /// first Update, then time moves on and the Invokes that are due run.</summary>
        public static void RunFrame(float deltaTime)
        {
            var arrived = arriving.ToArray();
            arriving.Clear();
            foreach (var arrive in arrived) arrive();
            foreach (var component in live.ToArray())
            {
                if (live.Contains(component) && !component.started)
                {
                    component.started = true;
                    component.Send("Start");
                }
                if (live.Contains(component)) component.Send("Update");
            }
            time += deltaTime;
            foreach (var due in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToArray())
            {
                if (invokes.Remove(due)) due.target.Send(due.method);
            }
            keysDown.Clear();
        }

        /// <summary>The host presses a key: Input.GetKeyDown sees it in the next frame.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        internal static void NextFrame(Action arrive) => arriving.Add(arrive);

        internal static void Invoke(MonoBehaviour target, string method, float delay) => invokes.Add((time + delay, target, method));

        internal static void End(MonoBehaviour component)
        {
            live.Remove(component);
            invokes.RemoveAll(i => i.target == component);
            // Only OnDisable is sent to a component that ends, whereas Unity also sends OnDestroy
            // to objects destroyed with their scene.
            component.Send("OnDisable");
        }
    }

    public class MonoBehaviour
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

        /// <summary>
        /// A Start declared to return IEnumerator is only called here, so its body never runs,
        /// whereas Unity runs such a Start as a coroutine.
        /// </summary>
        internal void Send(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
    }

    public class GameObject
    {
        static readonly List<GameObject> inScene = new List<GameObject>();
        readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject() => inScene.Add(this);

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.live.Add(component);
            // Only OnEnable is sent; Unity sends Awake before it, and no component here ever gets
            // Awake.
            component.Send("OnEnable");
            return component;
        }

        public T GetComponent<T>() where T : MonoBehaviour => components.OfType<T>().FirstOrDefault();

        public static void DontDestroyOnLoad(GameObject target) => inScene.Remove(target);

        internal static void EndScene()
        {
            var ending = inScene.ToArray();
            inScene.Clear();
            foreach (var component in ending.SelectMany(o => o.components)) Engine.End(component);
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public enum KeyCode { Escape }

    public enum TextAnchor { LowerCenter }

    public static class Application
    {
        // The host may set these before the boot.
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static string GetString(string key, string defaultValue) => prefs.TryGetValue(key, out var value) && value is string s ? s : defaultValue;

        public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out var value) && value is int i ? i : defaultValue;

        public static void SetString(string key, string value) => prefs[key] = value;

        public static void SetInt(string key, int value) => prefs[key] = value;
    }
}

namespace UnityEngine.UI
{
    public class RawImage { }

    public class Text { }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(int handle, string name);

    public static class SceneManager
    {
        static Scene active = new Scene(1, "");

        public static Scene GetActiveScene() => active;

        public static Scene GetSceneByName(string name) => name == active.name ? active : default;

        /// <summary>Loads at once: every object that DontDestroyOnLoad did not keep ends, and the scene becomes the active one.</summary>
        public static void LoadSceneAsync(string sceneName)
        {
            // Nothing is returned, whereas Unity returns an AsyncOperation and switches scenes on
            // a later frame.
            GameObject.EndScene();
            active = new Scene(active.handle + 1, sceneName);
        }
    }
}
