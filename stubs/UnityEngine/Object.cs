// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): only what the game's scripts call. The engine itself is not here.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("tests")]

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) { return (object)o != null; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        /// <summary>Creates the object, active, in the loaded scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool CompareTag(string tag) { return this.tag == tag; }

        /// <summary>Activation wakes the behaviours that were never awake; deactivation stops their coroutines.</summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            foreach (MonoBehaviour b in GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (value) EngineHost.Awaken(b); else b.StopAllCoroutines();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b) EngineHost.Awaken(b);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>This object's components and its children's, the inactive ones only when asked for.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy) found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            return found.ToArray();
        }

        public static GameObject Find(string name) { return EngineHost.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
        public static GameObject FindWithTag(string tag) { return EngineHost.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }

        /// <summary>Calls the method of that name, private ones too, on the behaviours of an active object.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) EngineHost.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    /// <summary>World position is the parent's position plus the local one; rotations are not composed.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>Setting the parent keeps the world position, as the engine does.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }

        public Transform root { get { return parent == null ? this : parent.root; } }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        /// <summary>Calls the method after that many seconds of scaled time, even if the object was deactivated meanwhile.</summary>
        public void Invoke(string methodName, float time) { EngineHost.invokes.Add(new EngineHost.Invocation(this, methodName, EngineHost.now + time)); }

        public void StopAllCoroutines() { EngineHost.routines.RemoveAll(r => r.owner == this); }
    }
}
