// Stand-in for the game engine, not the engine: objects, components and the player loop, only as far as
// the scripts, the example and the tests call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, (Transform)null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (original is GameObject go) return (T)(Object)Clone(go, parent);
            Component c = (Component)(Object)original;
            return (T)(Object)Clone(c.gameObject, parent).components[c.gameObject.components.IndexOf(c)];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = Instantiate(original);
            Transform t = clone is GameObject go ? go.transform : ((Component)(Object)clone).transform;
            t.position = position;
            t.rotation = rotation;
            return clone;
        }

        // The clone is active and holds copies of the original's field values; lists and arrays are copied, not shared.
        static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            foreach (Component c in original.components)
            {
                Component copy = c is Transform ? clone.transform : clone.Add((Component)Activator.CreateInstance(c.GetType(), true));
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(c);
                        if (value is Array array) value = array.Clone();
                        else if (value is IList) value = Activator.CreateInstance(value.GetType(), value);
                        f.SetValue(copy, value);
                    }
            }
            clone.transform.parent = parent;
            return clone;
        }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.all.Where(go => go.activeSelf).SelectMany(go => go.components).OfType<T>().ToArray();

        /// <summary>
        /// Unlike Unity, which destroys at the end of the frame, this acts at once: the object
        /// leaves the scene, OnDestroy runs and its children follow before the call returns.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is not GameObject go) return;
            GameObject.all.Remove(go);
            go.SendMessage("OnDestroy");
            go.components.ForEach(c => c.destroyed = true);
            foreach (GameObject child in GameObject.all.ToArray())
                if (child.transform.parent == go.transform) Destroy(child);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = Add(new Transform());
            all.Add(this);
        }

        /// <summary>
        /// This only sets the flag; Unity would also call OnEnable or OnDisable on the object's
        /// scripts, and this stub never does.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.Find(c => c is T && !c.destroyed) is T found ? found : default;

        public T AddComponent<T>() where T : Component, new() => Add(new T());

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script) EngineLoop.scripts.Add(script);
            return component;
        }

        // Calls the method, private ones too, on each script of the object, with the value where it takes one.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = c is MonoBehaviour ? c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
                m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        /// <summary>
        /// Setting the parent moves nothing with it: each object's position stays in world space,
        /// unlike Unity, where children follow their parent.
        /// </summary>
        public Transform parent;

        public void Translate(Vector3 translation) => position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    // The engine's player loop, run by the host: one call is one frame.
    public static class EngineLoop
    {
        internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        // Start once on each script not yet started, in the order the scripts were added, then Update on each
        // started one, then a pending scene load. Scripts of inactive objects get neither.
        public static void RunFrame(float deltaTime, params KeyCode[] held)
        {
            Time.deltaTime = deltaTime;
            Input.NextFrame(held);
            scripts.RemoveAll(s => !s);
            started.RemoveWhere(s => !s);
            // Unity also calls Awake, OnEnable and LateUpdate; this loop calls only Start and
            // Update.
            foreach (MonoBehaviour s in scripts.ToArray())
                if (s && s.gameObject.activeSelf && started.Add(s)) Call(s, "Start");
            foreach (MonoBehaviour s in scripts.ToArray())
                if (s && s.gameObject.activeSelf && started.Contains(s)) Call(s, "Update");
            SceneManagement.SceneManager.LoadPending();
        }

        // Leaves no object, no pending load and no key held: a fresh start for each test.
        public static void Reset()
        {
            Input.NextFrame();
            SceneManagement.SceneManager.LoadScene("");
            SceneManagement.SceneManager.LoadPending();
        }

        static void Call(MonoBehaviour script, string method) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(script, null);
    }
}
