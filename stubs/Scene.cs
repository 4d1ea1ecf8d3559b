// Stand-in for Unity's scene objects and player loop (GameObject, Component, Transform, RectTransform,
// Behaviour, MonoBehaviour, Animator), so the game's scripts run outside the engine. Messages are sent
// as Unity sends them: OnEnable and OnDisable when a behaviour's active and enabled state changes,
// Start before its first Update, and Update each frame; Engine.Step runs one frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject()
        {
            // Every object of these screens is a UI object, so its transform is a RectTransform.
            transform = AddComponent<RectTransform>();
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                Engine.behaviours.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            active = value;
            Engine.Refresh();
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
        {
            List<T> found = new List<T>();
            Collect(transform, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform node, bool includeInactive, List<T> found) where T : class
        {
            if (!includeInactive && !node.gameObject.activeInHierarchy)
                return;
            found.AddRange(node.gameObject.components.OfType<T>());
            for (int i = 0; i < node.childCount; i++)
                Collect(node.GetChild(i), includeInactive, found);
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                Engine.Refresh();
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                Engine.Refresh();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool live, started;

        public void StartCoroutine(IEnumerator routine)
        {
            // Runs to its first yield now; the rest goes on one step a frame.
            if (routine.MoveNext())
                Engine.coroutines.Add(routine);
        }

        internal void Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    /// <summary>
    /// The engine's player loop: the scene built before the first Step is loaded by it, as Unity
    /// loads a scene once its objects and fields are set.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        static bool loaded;

        internal static void Refresh()
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                bool live = loaded && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
                if (live == behaviour.live)
                    continue;
                behaviour.live = live;
                behaviour.Send(live ? "OnEnable" : "OnDisable");
            }
        }

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            if (!loaded)
            {
                loaded = true;
                Refresh();
            }
            IEnumerator[] due = coroutines.ToArray();
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.live && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.live && behaviour.started)
                    behaviour.Send("Update");
            }
            foreach (IEnumerator routine in due)
            {
                if (!routine.MoveNext())
                    coroutines.Remove(routine);
            }
            Input.EndFrame();
        }

        /// <summary>
        /// Unloads the scene: its live behaviours get OnDisable and are dropped.
        /// </summary>
        public static void Clear()
        {
            loaded = false;
            Refresh();
            behaviours.Clear();
            coroutines.Clear();
        }
    }
}
