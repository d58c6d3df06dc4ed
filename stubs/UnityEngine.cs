// Stand-in for the Unity engine, which no registry serves: only the members that the scripts in
// src/ call, plus the least a host needs (creating objects, Host.Frame for a frame, scene loads).
// Scenes are not written: the host builds each scene's objects itself.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        // An enemy that dies leaves its parent, so the parent's child count drops.
        public static void Destroy(Object obj)
        {
            // Destruction is immediate in this stub and leaves child objects alive, unlike Unity,
            // which destroys the object after the current Update loop and its children with it.
            obj.destroyed = true;
            GameObject g = obj as GameObject;
            if (g == null) return;
            g.transform.SetParent(null);
            foreach (Component c in g.components) c.destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        internal bool ActiveInHierarchy()
        {
            return activeSelf && (transform.parent == null || transform.parent.gameObject.ActiveInHierarchy());
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            // Awake runs in this stub even on an inactive object, unlike Unity, which calls it
            // only once the object becomes active.
            if (b != null) b.Call("Awake");
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T) return (T)c;
            return null;
        }

        // How a host delivers a message such as OnTriggerEnter to every script on this object.
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null) b.Call(methodName, value);
            }
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain world position in this stub: moving a parent does not move its children, unlike
        /// Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);
        internal Transform parent;
        List<Transform> children = new List<Transform>();

        public void SetParent(Transform p)
        {
            if (parent != null) parent.children.Remove(this);
            parent = p;
            if (p != null) p.children.Add(this);
        }

        public int GetChildCount() { return children.Count; }

        // Local space, in degrees.
        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
    }

    public class MonoBehaviour : Component
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        List<IEnumerator> coroutines = new List<IEnumerator>();
        bool started;

        internal object Call(string method, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(method, Any);
            return m == null ? null : m.Invoke(this, args);
        }

        // Runs to the first yield at once; the frame step resumes it after Update.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add(routine);
        }

        public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Call(methodName)); }

        internal void Frame()
        {
            IEnumerator[] running = coroutines.ToArray();
            if (!started)
            {
                started = true;
                Call("Start");
            }
            Call("Update");
            foreach (IEnumerator r in running)
            {
                WaitForSeconds w = r.Current as WaitForSeconds;
                if (w != null && (w.seconds -= w.Elapsed()) > 0) continue;
                if (!r.MoveNext()) coroutines.Remove(r);
            }
        }
    }

    public static class Host
    {
        // One frame of the given seconds: every live script on an object active with its parents
        // gets Start once before its first Update, then Update, then its coroutines.
        public static void Frame(float seconds)
        {
            Time.frame = seconds;
            foreach (GameObject g in GameObject.scene.ToArray())
                foreach (Component c in g.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b && g.ActiveInHierarchy()) b.Frame();
                }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
        internal virtual float Elapsed() { return Time.deltaTime; }
    }

    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float seconds) : base(seconds) { }
        internal override float Elapsed() { return Time.frame; }
    }

    public static class Time
    {
        internal static float frame;
        public static float timeScale = 1;
        public static float deltaTime { get { return frame * timeScale; } }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory in this stub, unlike Unity, which keeps PlayerPrefs between
        /// runs.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            ints.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class SpaceAttribute : System.Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class Collider : Component { }
    public class Animator : Component { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            float dx = b.x - a.x, dy = b.y - a.y, dz = b.z - a.z;
            return (float)System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float d = Distance(current, target);
            if (d <= maxDistanceDelta) return target;
            float t = maxDistanceDelta / d;
            return new Vector3(current.x + (target.x - current.x) * t, current.y + (target.y - current.y) * t, current.z + (target.z - current.z) * t);
        }

        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        // Degrees, applied about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
        }

        static Quaternion Axis(float degrees, float ax, float ay, float az)
        {
            double half = degrees * System.Math.PI / 360;
            float s = (float)System.Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)System.Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public override string ToString() { return string.Format("({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() { return active; }

        // Destroys every object of the scene left; a scene loaded by build index is named by it.
        public static void LoadScene(string sceneName)
        {
            // The old scene goes at once in this stub and no objects of the new one are made,
            // unlike Unity, which loads the scene in the next frame.
            foreach (GameObject g in GameObject.scene) Object.Destroy(g);
            GameObject.scene.Clear();
            active.name = sceneName;
        }

        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex.ToString()); }
    }
}
