// Stand-in for the Unity engine's object model (Object, GameObject, Transform, Component,
// Behaviour, MonoBehaviour, Coroutine): only the members that the scripts, the stand-ins and the
// example call, behaving as Unity does where the scripts depend on it. Not the engine itself.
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

        /// <summary>
        /// Returns a blank GameObject with no copied components, whereas Unity clones the original
        /// with its components and children.
        /// </summary>
        public static Object Instantiate(Object original) => new GameObject(original.name + "(Clone)");

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Matches the exact name only, whereas Unity also accepts a slash-separated hierarchy
        /// path.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// Runs Awake on newly active scripts but never OnEnable or OnDisable, which Unity calls.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake();
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b)
                Engine.behaviours.Add(b);
            Engine.Wake();
            return c;
        }

        /// <summary>Calls the method by name on every script of this object, as iTween's oncomplete does.</summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
                b.Call(methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 eulerAngles;
        public Transform parent;

        public Vector3 position
        {
            // Adds parent positions only, ignoring the parent rotation and scale that Unity
            // applies.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public new Transform transform => this;

        public Transform Find(string childName) =>
            Engine.objects.FirstOrDefault(o => o.transform.parent == this && o.name == childName)?.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, started;

        internal MethodInfo Method(string methodName)
        {
            if (!methods.TryGetValue((GetType(), methodName), out MethodInfo m))
                methods[(GetType(), methodName)] = m = GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return m;
        }

        internal void Call(string methodName) => Method(methodName)?.Invoke(this, null);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(routine);
            if (c.Step())
                Engine.coroutines.Add(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine) => routine.done = true;

        public void Invoke(string methodName, float time)
        {
            if (Method(methodName) == null)
                Debug.Log("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
            else
                Engine.invokes.Add((this, methodName, Engine.time + time));
        }
    }

    public sealed class Coroutine
    {
        readonly IEnumerator routine;
        int frame;
        double due;
        internal bool done;

        internal Coroutine(IEnumerator routine) => this.routine = routine;

        /// <summary>Due once a frame has passed since its yield and its wait, in scaled time, is over.</summary>
        internal bool Due => !done && Engine.frame > frame && Engine.time >= due - 1e-4;

        /// <summary>Runs the routine to its next yield; false once it has ended.</summary>
        internal bool Step()
        {
            if (done || !routine.MoveNext())
                return !(done = true);
            frame = Engine.frame;
            // Any yielded value other than WaitForSeconds waits one frame, whereas Unity waits for
            // a yielded Coroutine to finish.
            due = Engine.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
