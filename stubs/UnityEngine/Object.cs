// Plain stand-in for the Unity engine (shared/engine.md): objects, components and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public override string ToString() => name;

        /// <summary>
        /// Only GameObjects are queued here; a component passed in becomes null and is skipped at
        /// the end of the frame, whereas Unity would remove that component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.doomed.Add(obj as GameObject);

        /// <summary>
        /// Field values are copied as they are, so references to the original's components still
        /// point at the original; Unity remaps such references to the clone.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Component
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = original.transform.position;
            copy.transform.forward = original.transform.forward;
            foreach (var c in original.gameObject.components)
            {
                var k = copy.AddComponent(c.GetType());
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        f.SetValue(k, f.GetValue(c));
            }
            return (T)copy.components.First(c => c.GetType() == original.GetType());
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        internal bool Active => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.Active);

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            Console.WriteLine(name + (value ? ": shown" : ": hidden"));
            Send(value ? "OnEnable" : "OnDisable");
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.Active);

        // Sends a message to each component that has had its Awake.
        internal void Send(string message, object arg = null)
        {
            foreach (var c in components.Where(c => c.awake).ToArray()) c.Send(message, arg);
        }
    }

    public class Component : Object
    {
        internal bool awake;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // Messages are found by name, public or private, in the class or a base class.
        internal void Send(string message, object arg)
        {
            for (var t = GetType(); t != typeof(Component); t = t.BaseType)
            {
                var m = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
                    return;
                }
            }
        }

        // Prints one line naming this object when what it shows changes.
        internal void Show<T>(ref T field, T value, string what)
        {
            if (!Equals(field, value)) Console.WriteLine(name + ": " + what + " " + value);
            field = value;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);
        public Transform parent;

        public void SetParent(Transform parent) => this.parent = parent;
        public void LookAt(Transform target, Vector3 up) => LookAt(target.position, up);

        public void LookAt(Vector3 point, Vector3 up)
        {
            if (point != position) forward = (point - position).normalized;
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = this };
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(Coroutine routine) => Engine.coroutines.Remove(routine);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal float until;
        internal int frame;

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                Engine.coroutines.Remove(this);
                return;
            }
            until = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
            frame = Engine.frame;
        }
    }

    // The host's part of the frame loop: shared/engine.md, "A frame".
    public static class Engine
    {
        public static int frame;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int? sceneToLoad;

        // The components of active objects.
        internal static IEnumerable<Component> Live() => objects.Where(o => o.Active).SelectMany(o => o.components);
        static Component[] Running() => Live().Where(c => c.awake).ToArray();

        public static void Frame()
        {
            frame++;
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;

            var fresh = Live().Where(c => !c.awake).ToArray();
            // Awake, OnEnable and Start all run in one pass at the start of the next Frame after
            // an object appears, whereas Unity calls Awake and OnEnable as soon as the component
            // is added to an active object.
            foreach (var c in fresh) { c.awake = true; c.Send("Awake", null); }
            foreach (var c in fresh) c.Send("OnEnable", null);
            foreach (var c in fresh) c.Send("Start", null);

            if (Time.timeScale > 0)
            {
                // FixedUpdate runs exactly once per frame with the 0.02 s step, not Unity's
                // variable count of fixed steps.
                foreach (var c in Running()) c.Send("FixedUpdate", null);
                Physics.Contacts();
            }
            foreach (var c in Running()) c.Send("Update", null);

            foreach (var c in coroutines.ToArray())
            {
                // Coroutines stop here only when the owner is destroyed; unlike in Unity,
                // deactivating the owner's object leaves them running.
                if (!c.owner) coroutines.Remove(c);
                else if (coroutines.Contains(c) && c.frame < frame && Time.time >= c.until - 0.001f) c.Step();
            }

            foreach (var o in doomed.Where(o => o != null).ToArray()) Remove(o);
            doomed.Clear();
            LoadPendingScene();
        }

        static void Remove(GameObject o)
        {
            if (o.Active) o.Send("OnDisable");
            o.destroyed = true;
            o.components.ForEach(c => c.destroyed = true);
            objects.Remove(o);
        }

        // Every object of the scene is destroyed and the new scene's code builds it.
        public static void LoadPendingScene()
        {
            if (sceneToLoad is not int index) return;
            sceneToLoad = null;
            objects.ToList().ForEach(Remove);
            coroutines.RemoveAll(c => !c.owner);
            SceneManagement.SceneManager.active = index;
            SceneManagement.SceneManager.scenes[index].build();
        }
    }
}
