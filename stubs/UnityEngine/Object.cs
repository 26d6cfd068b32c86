// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): only what the game's scripts call, plus the host's part where marked.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>A destroyed object counts as false, as in Unity.</summary>
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                T found = go.activeInHierarchy ? go.GetComponent<T>() : null;
                if (found != null) return found;
            }
            return null;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // Any object is marked persistent here, whether child or root. Unity keeps only root
            // objects and warns for others.
            go.persistent = true;
        }

        /// <summary>Destroys a GameObject and its children at once, not at the frame's end as Unity does.</summary>
        public static void Destroy(Object obj)
        {
            // Only GameObjects can be destroyed here, and a component throws on this cast. Unity
            // instead removes just that component.
            GameObject go = (GameObject)obj;
            if (go.destroyed) return;
            if (go.activeInHierarchy) go.Notify(false);
            go.Discard();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;
        bool active = true;

        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws on a tag that is not defined in
        /// the project.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = new Transform { gameObject = this };
            components.Add(transform);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>Activating wakes the components (Awake, then OnEnable); deactivating runs OnDisable.</summary>
        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            active = value;
            if (activeInHierarchy != was) Notify(value);
        }

        internal void Notify(bool enable)
        {
            foreach (Component c in components.ToArray()) (c as MonoBehaviour)?.Wake(enable);
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.active) child.gameObject.Notify(enable);
            }
        }

        internal void Discard()
        {
            destroyed = true;
            all.Remove(this);
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.Discard();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) (c as MonoBehaviour)?.Wake(true);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return null;
        }

        internal T GetComponentInChildren<T>() where T : Component
        {
            if (!activeInHierarchy) return null;
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>Calls the named method on every MonoBehaviour of this object, whatever its access.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A method that no component has is skipped silently here. Unity's default logs an
            // error for a message with no receiver.
            foreach (Component c in components.ToArray()) (c as MonoBehaviour)?.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>This object or any child, active objects only.</summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position;

        public int childCount
        {
            get { return children.Count; }
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public int GetSiblingIndex()
        {
            return parent == null ? 0 : parent.children.IndexOf(this);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting this calls neither OnEnable nor OnDisable here, unlike Unity. It is only read by
        /// Live and Wake.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        bool awoken;
        internal bool started;

        internal bool Live
        {
            get { return !destroyed && enabled && gameObject.activeInHierarchy; }
        }

        internal void Wake(bool enable)
        {
            if (enable && !awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (awoken && enabled) Call(enable ? "OnEnable" : "OnDisable");
        }

        /// <summary>Lifecycle and message methods are found by name, whatever their access.</summary>
        internal void Call(string method, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (System.Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, flags);
                if (m != null)
                {
                    m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns nothing here, where Unity returns a Coroutine that StopCoroutine can take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Step(new Host.Routine { owner = this, body = routine });
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Timer { owner = this, method = methodName, due = Host.time + time });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
