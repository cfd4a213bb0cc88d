// Plain stand-in of the Unity engine (not Unity's code): the frame loop and messages that a host drives,
// scenes, time, screen, application, log and JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json;

namespace UnityEngine
{
    // What a host (the example, the tests) calls to do the engine's part.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static bool inFrame;
        internal static string sceneToLoad;

        public static void Frame()
        {
            inFrame = true;
            // deltaTime is fixed at 0.02 seconds every frame in this stub; in Unity it is the
            // measured time since the last frame.
            Time.deltaTime = 0.02f;
            Time.time += Time.deltaTime;
            Input.BeginFrame();
            for (var fresh = Behaviours(b => !b.started); fresh.Count > 0; fresh = Behaviours(b => !b.started))
            {
                foreach (var b in fresh.Where(b => !b.awoken && !b.dead)) { b.awoken = true; Call(b, "Awake"); }
                foreach (var b in fresh.Where(b => !b.dead)) { b.started = true; Call(b, "Start"); }
            }
            // FixedUpdate runs exactly once per frame here, before one physics step; Unity may run
            // it zero or several times in a frame.
            foreach (var b in Behaviours(b => b.started)) Call(b, "FixedUpdate");
            Physics2D.Step(Time.deltaTime);
            foreach (var b in Behaviours(b => b.started)) Call(b, "Update");
            foreach (var c in coroutines.ToList())
                if (c.owner.dead || !c.routine.MoveNext()) coroutines.Remove(c);
            Input.EndFrame();
            inFrame = false;
            if (sceneToLoad != null) SceneManagement.SceneManager.LoadScene(sceneToLoad);
        }

        // Sends a message (OnApplicationQuit, OnApplicationPause, OnApplicationFocus) to every script.
        public static void Send(string message, params object[] args)
        {
            foreach (var b in Behaviours(b => true)) Call(b, message, args);
        }

        // Takes an object and its children out of the scene: never found, never updated, only copied.
        public static GameObject Prefab(GameObject obj)
        {
            objects.Remove(obj);
            foreach (Transform child in obj.transform.children) Prefab(child.gameObject);
            return obj;
        }

        // A fresh start: no objects, coroutines, time or input.
        public static void Clear()
        {
            foreach (var obj in objects.ToList()) obj.Remove();
            coroutines.Clear();
            sceneToLoad = null;
            Time.time = 0;
            Input.Clear();
        }

        internal static void SendTo(GameObject obj, string message, object arg)
        {
            foreach (var b in obj.components.OfType<MonoBehaviour>().ToList()) Call(b, message, arg);
        }

        internal static void StartCoroutine(MonoBehaviour owner, string methodName, object value)
        {
            var routine = (IEnumerator)Call(owner, methodName, value);
            if (routine.MoveNext()) coroutines.Add((owner, routine));
        }

        static List<MonoBehaviour> Behaviours(Func<MonoBehaviour, bool> which) =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(which).ToList();

        // Messages are found by name, private or public.
        static object Call(MonoBehaviour target, string message, params object[] args)
        {
            var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return null;
            try { return method.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is always 800 by 480 here, whereas Unity reports the real screen or window
        /// size.
        /// </summary>
        public static int width => 800;
        public static int height => 480;
    }

    public static class Application
    {
        public static string persistentDataPath = Directory.GetCurrentDirectory();
        /// <summary>
        /// isEditor is a settable field that starts true in this stub; in Unity it is read-only and
        /// true only inside the Editor.
        /// </summary>
        public static bool isEditor = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json)
        {
            try { return JsonSerializer.Deserialize<T>(json, options); }
            catch (JsonException e) { throw new ArgumentException(e.Message, e); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // The host registers each scene's builder under its name.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string active;

        public static Scene GetActiveScene() => new Scene { name = active };

        // Within a frame, at its end; between frames, at once.
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = Engine.inFrame ? sceneName : null;
            if (Engine.inFrame) return;
            foreach (var obj in Engine.objects.ToList())
                if (!Root(obj).kept) obj.Remove();
            active = sceneName;
            scenes[sceneName]();
        }

        static GameObject Root(GameObject obj) => obj.transform.parent == null ? obj : Root(obj.transform.parent.gameObject);
    }
}
