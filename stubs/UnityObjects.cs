// Stand-in for Unity (UnityEngine): objects, components, the transform hierarchy and Instantiate,
// behaving as Unity does for what the scripts call. The player loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o is null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        /// <summary>Removes the object at the end of the frame, as Unity does.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Engine.pendingDestroy.Add(obj);
        }

        /// <summary>Removes the object once t seconds have passed.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (obj) Engine.timedDestroy.Add(new KeyValuePair<double, Object>(Time.clock + t, obj));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // A child object is handled by marking its root, unlike Unity, which accepts only a
            // root object and warns otherwise.
            if (go) go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Copy(original, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            Object copy = Copy(original, delegate (GameObject go) { go.transform.position = position; go.transform.rotation = rotation; });
            return (T)copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        /// <summary>Every live component of that type on an active object.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T) found.Add(go as T);
                foreach (Component c in go.components)
                    if (c is T) found.Add(c as T);
            }
            return found.ToArray();
        }

        // A deep copy of the original's object with its children and components; references into the
        // copied hierarchy point at the copies, lists and arrays are copied, each event is its own.
        static Object Copy(Object original, Action<GameObject> place)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            if (place != null) place(copy);
            copy.selfActive = source.selfActive;
            Engine.roots.Add(copy);
            if (copy.activeInHierarchy) copy.Activated();
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.tag = source.tag;
            copy.selfActive = source.selfActive;
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType());
                cc.gameObject = copy;
                copy.components.Add(cc);
                if (cc is MonoBehaviour) Engine.behaviours.Add((MonoBehaviour)cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cg = CopyTree(child.gameObject, map);
                cg.transform.parent = copy.transform;
                copy.transform.children.Add(cg.transform);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour) ((Behaviour)to).enabledSelf = ((Behaviour)from).enabledSelf;
            for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object)
            {
                Object mapped;
                return map.TryGetValue((Object)value, out mapped) ? mapped : value;
            }
            if (value is Events.UnityEventBase) return ((Events.UnityEventBase)value).Clone();
            if (value is Array)
            {
                Array a = (Array)((Array)value).Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map), i);
                return a;
            }
            if (value is IList && value.GetType().IsGenericType)
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                foreach (object o in (IList)value) list.Add(CopyValue(o, map));
                return list;
            }
            // Other reference values, such as an instance of a plain class marked Serializable,
            // are shared with the original, unlike Unity, which gives the copy its own instance.
            return value;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;
        internal bool dontDestroyOnLoad;
        internal bool isAsset;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
            if (inScene) Engine.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || isAsset || !selfActive) return false;
                Transform p = transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        /// <summary>Unity's old name for SetActive.</summary>
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            bool was = activeInHierarchy;
            selfActive = value;
            bool now = activeInHierarchy;
            if (!was && now) Activated();
            else if (was && !now) Deactivated();
        }

        // This object became active in the hierarchy: Awake and OnEnable, then its active children.
        internal void Activated()
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) ((MonoBehaviour)c).Wake();
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.selfActive) child.gameObject.Activated();
        }

        internal void Deactivated()
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) ((MonoBehaviour)c).Sleep();
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.selfActive) child.gameObject.Deactivated();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour) Engine.behaviours.Add((MonoBehaviour)c);
            if (activeInHierarchy && c is MonoBehaviour) ((MonoBehaviour)c).Wake();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T && !c.destroyed) return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T && !c.destroyed) found.Add((T)(object)c);
            return found.ToArray();
        }

        /// <summary>Depth first from this object; inactive objects only when asked for.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(this, found, includeInactive);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.children) Collect(child.gameObject, found, includeInactive);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name)
        {
            // Only the name is compared, unlike Unity, where a name that contains '/' is followed
            // as a path down the hierarchy.
            foreach (GameObject go in Engine.AllObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in Engine.AllObjects())
                if (go.tag == tag && go.activeInHierarchy) found.Add(go);
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; internal set; }
        /// <summary>
        /// A plain world position, so moving or instantiating a parent does not move its children,
        /// unlike Unity, where a child's position follows its parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform root { get { return parent == null ? this : parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// worldPositionStays is ignored, and positions stay as they are either way, because they
        /// are not stored relative to the parent.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            if (parent != null) parent.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
            else Engine.roots.Add(gameObject);
            bool now = gameObject.activeInHierarchy;
            if (!was && now) gameObject.Activated();
            else if (was && !now) gameObject.Deactivated();
        }

        /// <summary>The child of that name, or a path of names split by '/'.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        /// <summary>Turns the object by Euler angles in its own space.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public class Behaviour : Component
    {
        internal bool enabledSelf = true;

        public bool enabled
        {
            get { return enabledSelf; }
            set
            {
                if (enabledSelf == value) return;
                enabledSelf = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb != null && mb.awake && gameObject.activeInHierarchy)
                    Engine.Send(mb, value ? "OnEnable" : "OnDisable", null);
            }
        }

        public bool isActiveAndEnabled { get { return enabledSelf && gameObject.activeInHierarchy; } }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running coroutine: steps to its next yield, then waits as that yield asks.</summary>
    public class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        float resumeAt;
        int resumeFrame;
        Coroutine inner;

        internal void Step()
        {
            if (done) return;
            if (inner != null && !inner.done) return;
            if (Time.time < resumeAt || Time.frameCount < resumeFrame) return;
            inner = null;
            if (!routine.MoveNext()) { done = true; return; }
            object y = routine.Current;
            resumeFrame = Time.frameCount + 1;
            if (y is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)y).seconds;
            else if (y is Coroutine) inner = (Coroutine)y;
            else if (y is IEnumerator) inner = owner.StartCoroutine((IEnumerator)y);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        // Awake once, then OnEnable when enabled: what Unity does when the object becomes active.
        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Engine.Send(this, "Awake", null);
            }
            if (enabledSelf && gameObject.activeInHierarchy) Engine.Send(this, "OnEnable", null);
        }

        internal void Sleep()
        {
            if (awake && enabledSelf) Engine.Send(this, "OnDisable", null);
            StopAllCoroutines();
        }

        /// <summary>Runs the routine to its first yield at once; the player loop runs the rest.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Starts even on an inactive object, unlike Unity, which logs an error and starts
            // nothing there.
            Coroutine c = new Coroutine { routine = routine, owner = this };
            coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines) c.done = true;
            coroutines.Clear();
        }

        public static void print(object message) { Debug.Log(message); }
    }
}
