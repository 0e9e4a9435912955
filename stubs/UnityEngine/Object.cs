// Stand-in for the Unity engine's objects, components, coroutines and frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        // The host keeps prefabs inactive, as assets.
        public static GameObject Instantiate(GameObject original)
        {
            GameObject clone = new GameObject(original.name);
            clone.SetActive(false);
            foreach (Component component in original.Components.Where(c => c is not Transform))
            {
                clone.Attach(component.Clone());
            }
            clone.SetActive(true);
            return clone;
        }

        /// <summary>
        /// Takes effect at once, not at the end of the frame as in Unity; destroying just a
        /// component only marks it, with no OnDestroy, and leaves it in its object's list.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.SetActive(false);
                foreach (Component component in gameObject.Components)
                {
                    if (component is MonoBehaviour { Awoken: true }) component.Message("OnDestroy");
                    component.destroyed = true;
                }
                GameObject.Live.Remove(gameObject);
            }
            obj.destroyed = true;
        }

        /// <summary>
        /// Empty here; Unity moves the object into a scene kept across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T[] FindObjectsOfType<T>() => GameObject.Live.Where(g => g.activeSelf).SelectMany(g => g.Components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> Live = new();
        internal readonly List<Component> Components = new();

        public string name;
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name = null)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Live.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            Components.Add(component);
            if (activeSelf) Enable(component);
        }

        private static void Enable(Component component)
        {
            if (component is MonoBehaviour { Awoken: false } behaviour)
            {
                behaviour.Awoken = true;
                behaviour.Message("Awake");
            }
            component.Message("OnEnable");
        }

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

        // No hierarchy here.
        public T[] GetComponentsInChildren<T>() => Components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            foreach (Component component in Components.ToArray())
            {
                if (value) Enable(component); else component.Message("OnDisable");
            }
        }

        // How the host delivers physics and editor messages.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in Components.ToArray()) component.Message(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Message(string name, object value = null)
        {
            MethodInfo method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal Component Clone()
        {
            Component copy = (Component)MemberwiseClone();
            if (copy is MonoBehaviour behaviour)
            {
                behaviour.Awoken = behaviour.Started = false;
                behaviour.Coroutines = new();
            }
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 lossyScale = new Vector3(1f, 1f, 1f);
    }

    public class Coroutine
    {
        internal IEnumerator Routine;
    }

    public class MonoBehaviour : Component
    {
        internal bool Awoken, Started;
        internal List<Coroutine> Coroutines = new();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { Routine = routine };
            if (routine.MoveNext()) Coroutines.Add(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine coroutine) => Coroutines.Remove(coroutine);

        // The host's frame.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            MonoBehaviour[] behaviours = FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.Started) behaviour.Message("Start");
                behaviour.Started = true;
                behaviour.Message("Update");
            }
            foreach (MonoBehaviour behaviour in behaviours) behaviour.Message("LateUpdate");
            foreach (MonoBehaviour behaviour in behaviours)
            {
                foreach (Coroutine coroutine in behaviour.Coroutines.ToArray())
                {
                    if (behaviour.Coroutines.Contains(coroutine) && !coroutine.Routine.MoveNext()) behaviour.Coroutines.Remove(coroutine);
                }
            }
        }
    }

    public class ScriptableObject : Object { }
}
