// A plain stand-in for the Unity engine (UnityEngine), not the engine itself: scene objects,
// components and the life cycle, with only the members that src/ and example/ call. Calls to
// outside services print one line to standard output.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static T FindObjectOfType<T>() where T : Component
        {
            List<T> found = FindObjectsOfType<T>();
            return found.Count > 0 ? found[0] : null;
        }

        /// <summary>Every component of type T on an active object, in the order the objects were made.</summary>
        public static List<T> FindObjectsOfType<T>() where T : Component
        {
            // Unity's FindObjectsOfType returns an array; this stub returns a List.
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is T t)
                        {
                            found.Add(t);
                        }
                    }
                }
            }
            return found;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dropped;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            // A new GameObject gets a RectTransform as its transform here, whereas Unity gives a
            // GameObject made with new a plain Transform.
            transform = AddComponent<RectTransform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Here SetActive only runs Awake on behaviours that have not yet woken; Unity also calls
        /// OnEnable and OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy)
            {
                foreach (MonoBehaviour b in transform.GetComponentsInChildren<MonoBehaviour>(false))
                {
                    b.Wake();
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy)
            {
                b.Wake();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>Itself and every object below, depth first, in order.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            List<T> found = new List<T>();
            Collect(transform, includeInactive, found);
            return found.ToArray();
        }

        private static void Collect<T>(Transform t, bool includeInactive, List<T> found) where T : Component
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in t.gameObject.components)
            {
                if (c is T x)
                {
                    found.Add(x);
                }
            }
            foreach (Transform child in t.children)
            {
                Collect(child, includeInactive, found);
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position;

        public void SetParent(Transform newParent)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }
    }

    public class RectTransform : Transform
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        private bool awoken;
        internal bool started;

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
        }

        /// <summary>Runs the method of that name, private or not, as Unity finds Awake, Start and Update.</summary>
        internal void Call(string method)
        {
            for (Type t = GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(this, null);
                    return;
                }
            }
        }

        /// <summary>Calls the method after that many seconds of scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new KeyValuePair<float, Action>(Engine.clock + time, () => Call(methodName)));
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float unscaledDeltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Prints a line and sets Engine.hasQuit instead of closing the player as Unity does.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("Quit");
            Engine.hasQuit = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Only sets the flag and plays nothing, while Unity plays the source's clip.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class Social
    {
        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("ShowLeaderboardUI");
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("ShowAchievementsUI");
        }
    }

    /// <summary>Stand-in only: what the host (the engine's player loop) does.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
        internal static float clock;
        public static bool hasQuit;

        /// <summary>Runs one frame: Start where it has not run, Update, then the Invokes that are due.</summary>
        public static void Step(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            List<MonoBehaviour> active = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour b in active)
            {
                if (!b.started && !b.gameObject.dropped)
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            foreach (MonoBehaviour b in active)
            {
                if (b.started && !b.gameObject.dropped)
                {
                    b.Call("Update");
                }
            }
            foreach (KeyValuePair<float, Action> due in invokes.FindAll(i => i.Key <= clock))
            {
                if (invokes.Remove(due))
                {
                    due.Value();
                }
            }
        }

        /// <summary>Drops every object and pending Invoke of the scene.</summary>
        internal static void Clear()
        {
            foreach (GameObject go in objects)
            {
                go.dropped = true;
            }
            objects = new List<GameObject>();
            invokes.Clear();
        }
    }
}
