// Stand-in for Unity (UnityEngine, UnityEngine.SceneManagement): the player loop, messages by name,
// scenes and Resources that the host registers, PlayerPrefs, Time, Application and Debug.
// Engine is the stand-in's own door for the host: Unity has no such class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<KeyValuePair<double, Object>> timedDestroy = new List<KeyValuePair<double, Object>>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static string pendingScene;

        /// <summary>Registers the code that builds a scene; the build index is the order registered.</summary>
        public static void RegisterScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>Destroys every object, the DontDestroyOnLoad ones too, and sets the clock back.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray()) DestroyNow(go, false);
            roots.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
            timedDestroy.Clear();
            pendingScene = null;
            Time.clock = 0;
            Time.frameCount = 0;
            Application.targetFrameRate = -1;
        }

        /// <summary>One frame: a pending scene load, Start, Update, coroutines, OnGUI, then the destroyed objects go.</summary>
        public static void Frame()
        {
            if (pendingScene != null) LoadNow();
            // Time steps by a fixed 1/targetFrameRate, or 1/30 when it is unset, unlike Unity,
            // which measures how long each frame really took.
            int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
            Time.deltaTime = 1f / rate;
            Time.clock += 1.0 / rate;
            Time.frameCount++;
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started || !mb.awake || !Live(mb) || !mb.enabledSelf) continue;
                mb.started = true;
                Send(mb, "Start", null);
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && Live(mb) && mb.enabledSelf) Send(mb, "Update", null);
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!Live(mb)) continue;
                foreach (Coroutine c in mb.coroutines.ToArray()) c.Step();
                mb.coroutines.RemoveAll(c => c.done);
            }
            GUI.drawn.Clear();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && Live(mb) && mb.enabledSelf) Send(mb, "OnGUI", null);
            foreach (KeyValuePair<double, Object> d in timedDestroy.ToArray())
                if (d.Key <= Time.clock) { timedDestroy.Remove(d); Object.Destroy(d.Value); }
            foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o, true);
            pendingDestroy.Clear();
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject.activeInHierarchy; }

        /// <summary>Calls the method of that name on the behaviour, private ones too, with its one argument or none.</summary>
        public static bool Send(MonoBehaviour target, string message, object arg)
        {
            foreach (MethodInfo m in Methods(target.GetType(), message))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length > 1 || (ps.Length == 1 && arg != null && !ps[0].ParameterType.IsInstanceOfType(arg))) continue;
                try
                {
                    m.Invoke(target, ps.Length == 0 ? null : new object[] { arg });
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError(e.InnerException);
                }
                return true;
            }
            return false;
        }

        static readonly Dictionary<string, List<MethodInfo>> methods = new Dictionary<string, List<MethodInfo>>();

        // The methods of that name, the type's own first, then its bases' up to MonoBehaviour.
        static List<MethodInfo> Methods(Type type, string name)
        {
            List<MethodInfo> found;
            if (methods.TryGetValue(type.FullName + ":" + name, out found)) return found;
            found = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name) found.Add(m);
            methods[type.FullName + ":" + name] = found;
            return found;
        }

        /// <summary>Sends the message to every behaviour on one object.</summary>
        public static void Send(GameObject target, string message, object arg)
        {
            foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>()) Send(mb, message, arg);
        }

        /// <summary>Sends the message to every behaviour on an active object, as PUN's callbacks and OnLevelWasLoaded go.</summary>
        public static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Live(mb)) Send(mb, message, arg);
        }

        /// <summary>Every object of the loaded scenes, inactive ones too, depth first.</summary>
        public static IEnumerable<GameObject> AllObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject go in roots.ToArray()) Walk(go, all);
            return all;
        }

        static void Walk(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children) Walk(child.gameObject, all);
        }

        internal static void LoadScene(string name)
        {
            // An unregistered name throws here, unlike Unity, which logs an error and loads
            // nothing.
            if (scenes.FindIndex(s => s.Key == name) < 0) throw new ArgumentException("Scene '" + name + "' is not registered");
            pendingScene = name;
        }

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in roots.ToArray())
                if (!go.dontDestroyOnLoad) DestroyNow(go, true);
            int index = scenes.FindIndex(s => s.Key == name);
            SceneManagement.SceneManager.current = new SceneManagement.Scene { name = name, buildIndex = index };
            scenes[index].Value();
            Broadcast("OnLevelWasLoaded", index);
        }

        /// <summary>
        /// Neither path sends OnDestroy, unlike Unity, which calls it on each destroyed behaviour
        /// that had been awake.
        /// </summary>
        static void DestroyNow(Object o, bool messages)
        {
            if (o.destroyed) return;
            GameObject go = o as GameObject;
            Component c = o as Component;
            if (go != null)
            {
                if (messages && go.activeInHierarchy) go.Deactivated();
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                else roots.Remove(go);
                MarkDestroyed(go);
            }
            else if (c != null)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && messages && Live(mb)) mb.Sleep();
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                behaviours.Remove(mb);
            }
            else o.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour) { behaviours.Remove((MonoBehaviour)c); ((MonoBehaviour)c).StopAllCoroutines(); }
            }
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>The host's registration of an asset (a prefab leaves the scene and gets no messages).</summary>
        public static void Add(string path, Object asset)
        {
            GameObject go = asset as GameObject;
            if (go != null)
            {
                Engine.roots.Remove(go);
                go.isAsset = true;
            }
            assets[path] = asset;
        }

        public static Object Load(string path)
        {
            Object o;
            return assets.TryGetValue(path, out o) ? o : null;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public static class Time
    {
        // Kept in double, as Unity does, so that many frames add up without drift.
        internal static double clock;
        public static float time { get { return (float)clock; } }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>
        /// Only prints the address to the console, whereas Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("[warning] " + message); }
        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
    }

    /// <summary>Kept in memory; where PLAYERPREFS names a file, read from it and written to it after each change, as plain text.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                string file = Environment.GetEnvironmentVariable("PLAYERPREFS");
                if (string.IsNullOrEmpty(file) || !File.Exists(file)) return prefs;
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    if (p[0] == "int") prefs[p[1]] = int.Parse(p[2], CultureInfo.InvariantCulture);
                    else if (p[0] == "float") prefs[p[1]] = float.Parse(p[2], CultureInfo.InvariantCulture);
                    else prefs[p[1]] = p[2];
                }
                return prefs;
            }
        }

        static void Set(string key, object value)
        {
            Prefs[key] = value;
            string file = Environment.GetEnvironmentVariable("PLAYERPREFS");
            // Without PLAYERPREFS the values last only as long as the process, unlike Unity, which
            // keeps them on disk between runs.
            if (string.IsNullOrEmpty(file)) return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> p in prefs)
                lines.Add((p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
            File.WriteAllLines(file, lines);
        }

        static T Get<T>(string key, T defaultValue)
        {
            object v;
            return Prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

        /// <summary>Forgets every key.</summary>
        public static void DeleteAll() { prefs = new Dictionary<string, object>(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static Scene current;

        /// <summary>Loads at the start of the next frame: the old scene's objects go, the builder runs, OnLevelWasLoaded follows.</summary>
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }

        public static Scene GetActiveScene() { return current; }
    }
}
