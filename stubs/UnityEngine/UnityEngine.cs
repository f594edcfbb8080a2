// A stand-in for the Unity engine, not Unity: the members that the scripts in src/Assets call, and
// Host, the little of Unity's own part that a scene needs (its objects and the player loop, on game
// time that is counted, not slept). It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        bool destroyed;

        /// <summary>
        /// Only sets a flag that the bool conversion reads; the object stays in Host's lists and
        /// its scripts keep running, whereas Unity removes it after the current frame.
        /// </summary>
        public static void Destroy(Object obj) { obj.destroyed = true; }

        /// <summary>
        /// Unity also overloads == so that a destroyed object equals null; here only this
        /// conversion sees destruction.
        /// </summary>
        public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }
    }

    public class GameObject : Object
    {
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        /// <summary>
        /// Only a flag that Raycast reads; unlike in Unity, scripts on an inactive object still get
        /// Start and FixedUpdate.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script) Host.scripts.Add(script);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Host.Step ignores this flag, so a disabled script still gets FixedUpdate, unlike in
        /// Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(string methodName) { Host.Resume((IEnumerator)Host.Call(this, methodName)); }

        public void Invoke(string methodName, float time) { Host.After(time, () => Host.Call(this, methodName)); }

        public static void print(object message) { Console.WriteLine(message); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta || distance == 0) return target;
            float f = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * f, current.y + dy * f, current.z + dz * f);
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Touch
    {
        public Vector3 position;
        public int tapCount;
    }

    public static class Input
    {
        // Set by the host for each fixed step that a finger is down.
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public struct Ray
    {
        public Vector3 origin; // it runs along the camera's z axis
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public BoxCollider collider;
    }

    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Takes the first object with a Camera, where Unity takes the enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main { get { return Host.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

        // 100 screen pixels a world unit, from the camera's position.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Ray { origin = new Vector3(p.x + position.x / 100, p.y + position.y / 100, p.z) };
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            Vector3 o = ray.origin;
            foreach (GameObject g in Host.objects)
            {
                BoxCollider box = g.GetComponent<BoxCollider>();
                if (!box || !g || !g.activeSelf) continue;
                Vector3 c = g.transform.position;
                float z = c.z - box.size.z / 2;
                if (Math.Abs(o.x - c.x) <= box.size.x / 2 && Math.Abs(o.y - c.y) <= box.size.y / 2 && z >= o.z
                    && (hitInfo.collider == null || z < hitInfo.point.z))
                {
                    hitInfo.point = new Vector3(o.x, o.y, z);
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// Plays nothing; only its enabled flag exists.
    /// </summary>
    public class Animator : Behaviour { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    // A blank placeholder with a name.
    public class Sprite : Object { }

    // Unity's part: a scene's objects, and the player loop. Each new script's Start is called once, then
    // FixedUpdate at every fixed step, then the coroutines and Invokes whose time has come.
    public static class Host
    {
        public const float fixedDeltaTime = 0.02f;
        internal static List<GameObject> objects;
        internal static List<MonoBehaviour> scripts;
        static List<(int step, Action action)> timers;
        static int step;

        static Host() { NewScene(); }

        public static void NewScene()
        {
            objects = new List<GameObject>();
            scripts = new List<MonoBehaviour>();
            timers = new List<(int, Action)>();
            Input.touches = new Touch[0];
        }

        public static void Play(float seconds)
        {
            for (int i = (int)Math.Round(seconds / fixedDeltaTime); i > 0; i--) Step();
        }

        /// <summary>
        /// Sends only Start and FixedUpdate; Awake, Update and Unity's other messages are never
        /// called.
        /// </summary>
        public static void Step()
        {
            foreach (MonoBehaviour script in scripts.ToArray())
            {
                if (!script.started) Logged(() => Call(script, "Start"));
                script.started = true;
            }
            foreach (MonoBehaviour script in scripts.ToArray()) Logged(() => Call(script, "FixedUpdate"));
            step++;
            foreach (var timer in timers.Where(t => t.step <= step).ToArray())
            {
                timers.Remove(timer);
                Logged(timer.action);
            }
        }

        // As Unity does, an error in a script is written out and the game goes on.
        static void Logged(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.Error.WriteLine(e is TargetInvocationException ? e.InnerException : e); }
        }

        internal static void After(float seconds, Action action)
        {
            timers.Add((step + Math.Max(1, (int)Math.Round(seconds / fixedDeltaTime)), action));
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext()) After(routine.Current is WaitForSeconds w ? w.seconds : 0, () => Resume(routine));
        }

        // By name, private ones too, as Unity calls them.
        internal static object Call(MonoBehaviour script, string methodName)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method == null ? null : method.Invoke(script, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
