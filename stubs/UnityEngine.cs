// Plain stand-in for the Unity engine, which cannot be had here: it is not Unity and has no
// rendering, no physics engine and no scene files. It holds only the members that the scripts in
// src/ call, plus the host's part (class Engine), which runs frames, clicks, drags and contacts in
// the place of Unity's player loop, input and physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>The host's part: the game loop, input and contacts that Unity would run.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static double now;
        static int frame;

        /// <summary>What the stand-ins reported: scenes loaded, addresses opened, ad slots.</summary>
        public static readonly List<string> Reports = new List<string>();

        /// <summary>Game time in seconds since the last Reset.</summary>
        public static double Now => now;

        internal static void Report(string line)
        {
            Console.WriteLine(line);
            Reports.Add(line);
        }

        /// <summary>Ends everything: objects, coroutines, time, PlayerPrefs and reports.</summary>
        public static void Reset()
        {
            foreach (var o in objects.ToArray()) Object.Destroy(o);
            Reports.Clear();
            PlayerPrefs.DeleteAll();
            SceneManager.Reset();
            EventSystem.current.currentSelectedGameObject = null;
            now = 0;
            frame = 0;
        }

        /// <summary>
        /// One frame: Start for the scripts enabled on active objects that have not started, Update
        /// for the active and enabled ones, then the coroutines whose wait is over; a scene that was
        /// loaded replaces this one at the end of the frame.
        /// </summary>
        public static void Frame(float deltaTime = 1f / 30)
        {
            frame++;
            now += deltaTime;
            Time.deltaTime = deltaTime;
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var b in behaviours.Where(b => !b.started))
                if (b != null && b.isActiveAndEnabled)
                {
                    b.started = true;
                    b.Call("Start");
                }
            foreach (var b in behaviours.Where(b => b.started))
                if (b != null && b.isActiveAndEnabled) b.Call("Update");
            foreach (var c in coroutines.ToArray())
                if (coroutines.Contains(c) && c.frame < frame && now >= c.resumeAt - 1e-6) Step(c);
            if (SceneManager.EndFrame())
                foreach (var o in objects.ToArray()) Object.Destroy(o);
        }

        /// <summary>Runs frames until that much game time has passed, calling afterFrame after each.</summary>
        public static void Run(double seconds, Action afterFrame = null)
        {
            for (var end = now + seconds - 1e-6; now < end;)
            {
                Frame();
                afterFrame?.Invoke();
            }
        }

        /// <summary>A tap: reaches the Button only while it is active and enabled.</summary>
        public static bool Click(GameObject button)
        {
            var b = button.GetComponent<Button>();
            if (b == null || !b.isActiveAndEnabled) return false;
            EventSystem.current.currentSelectedGameObject = button;
            b.onClick.Invoke();
            return true;
        }

        /// <summary>
        /// A drag of item to the point "to", touching "onto" there when given, then the release.
        /// Each drag event reaches only the active and enabled handlers.
        /// </summary>
        public static bool Drag(GameObject item, Vector3 to, GameObject onto = null)
        {
            var data = new PointerEventData();
            if (!Send<IBeginDragHandler>(item, h => h.OnBeginDrag(data))) return false;
            Input.mousePosition = to;
            Send<IDragHandler>(item, h => h.OnDrag(data));
            if (onto != null) Touch(item, onto);
            Send<IEndDragHandler>(item, h => h.OnEndDrag(data));
            return true;
        }

        static bool Send<T>(GameObject item, Action<T> call)
        {
            var handlers = item.components.OfType<T>().Where(h => ((Behaviour)(object)h).isActiveAndEnabled).ToArray();
            foreach (var h in handlers) call(h);
            return handlers.Length > 0;
        }

        /// <summary>
        /// A new contact between a and b: only while both are active with an enabled Collider2D;
        /// each gets OnCollisionEnter2D naming the other.
        /// </summary>
        public static bool Touch(GameObject a, GameObject b)
        {
            if (!Solid(a) || !Solid(b)) return false;
            a.SendMessage("OnCollisionEnter2D", new Collision2D(b));
            b.SendMessage("OnCollisionEnter2D", new Collision2D(a));
            return true;
        }

        static bool Solid(GameObject o) => o.activeInHierarchy && o.GetComponent<Collider2D>() is { enabled: true };

        internal static void Step(Coroutine c)
        {
            coroutines.Remove(c);
            if (c.owner == null || !c.routine.MoveNext() || !c.owner.gameObject.activeInHierarchy) return;
            c.resumeAt = now + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
            c.frame = frame;
            coroutines.Add(c);
        }

        /// <summary>Ends the coroutines of the scripts on root and below it.</summary>
        internal static void StopCoroutines(Transform root) =>
            coroutines.RemoveAll(c => c.owner.transform.IsUnder(root));
    }

    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        /// <summary>As in Unity, a destroyed object equals null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>The first script of type T on an active object.</summary>
        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();

        /// <summary>A copy named "name(Clone)" at position: its tag and active state, not its components.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            obj.destroyed = true;
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            var go = (GameObject)obj;
            Engine.StopCoroutines(go.transform);
            foreach (var child in go.transform.children.ToArray()) Destroy(child.gameObject);
            go.transform.SetParent(null);
            foreach (var component in go.components) component.destroyed = true;
            Engine.objects.Remove(go);
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<RectTransform>();
            Engine.objects.Add(this);
        }

        /// <summary>Every scene here is UI, so this is a RectTransform.</summary>
        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Deactivating ends the coroutines on this object and below it.</summary>
        public void SetActive(bool value)
        {
            if (!value && activeInHierarchy) Engine.StopCoroutines(transform);
            active = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>Calls the method on every script of this object, enabled or not.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToArray()) b.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs to the first yield at once; nothing runs on an inactive object.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.Step(coroutine);
            return coroutine;
        }

        internal void Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;

        /// <summary>Out of range throws, as in Unity.</summary>
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        internal bool IsUnder(Transform root) => this == root || (parent != null && parent.IsUnder(root));
    }

    /// <summary>One canvas with no offsets: anchoredPosition is position's x and y.</summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(position.x, position.y);
            set => position = new Vector3(value.x, value.y, position.z);
        }
    }

    public class Animator : Behaviour { }
    public class Collider2D : Behaviour { }

    /// <summary>No physics: gravityScale is only kept.</summary>
    public class Rigidbody2D : Component
    {
        public float gravityScale;
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class Sprite : Object { }

    public class Camera
    {
        public static Camera main { get; } = new Camera();

        /// <summary>A screen point is the world point here.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        /// <summary>Set by the host.</summary>
        public static Vector3 mousePosition;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }

    public static class Application
    {
        /// <summary>Nothing is opened here: the address is reported.</summary>
        public static void OpenURL(string url) => Engine.Report("OpenURL " + url);
    }

    /// <summary>Kept in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void DeleteAll() => ints.Clear();
    }

    public record struct Vector2(float x, float y)
    {
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1, 1, 1, 1);
    }

    public record struct Color32(byte r, byte g, byte b, byte a)
    {
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>The button last clicked.</summary>
        public GameObject currentSelectedGameObject { get; internal set; }
    }

    public class PointerEventData { }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>A load takes effect at the end of the frame, when the scene's objects are destroyed.</summary>
    public static class SceneManager
    {
        static string loading, active = "";

        public static void LoadScene(string sceneName)
        {
            Engine.Report("LoadScene " + sceneName);
            loading = sceneName;
        }

        /// <summary>The scene last loaded.</summary>
        public static Scene GetActiveScene() => new Scene { name = active };

        internal static bool EndFrame()
        {
            if (loading == null) return false;
            active = loading;
            loading = null;
            return true;
        }

        internal static void Reset()
        {
            loading = null;
            active = "";
        }
    }
}
