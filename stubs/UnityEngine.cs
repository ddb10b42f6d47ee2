// A plain stand-in of the Unity engine: the members that the scripts call, and a frame loop
// (Engine.Frame). Nothing is drawn or heard, positions are translations only, there is no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class TextAreaAttribute : Attribute { }

    public class MultilineAttribute : Attribute
    {
        public MultilineAttribute(int lines) { }
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here, so nothing is added; Unity adds the required component along
        /// with the script.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, Vector2 b) => new Vector2(a.x * b.x, a.y * b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        // A plain ease: covers the share deltaTime / smoothTime of the gap.
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            Vector3 step = (target - current) * MathF.Min(1f, Time.deltaTime / smoothTime);
            currentVelocity = step * (1f / Time.deltaTime);
            return current + step;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Vector2 min => new Vector2(x, y);
        public Vector2 max => new Vector2(x + width, y + height);
        public Vector2 size => new Vector2(width, height);
        public float yMin => y;
        public float yMax => y + height;

        public static Rect MinMaxRect(float xmin, float ymin, float xmax, float ymax) => new Rect { x = xmin, y = ymin, width = xmax - xmin, height = ymax - ymin };
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
        public static Color gray => new Color { r = 0.5f, g = 0.5f, b = 0.5f, a = 1 };
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width, height;
    }

    public enum KeyCode { W, UpArrow }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        public static void PressKey(KeyCode key) => pressed.Add(key);
    }

    public class GameObject
    {
        public string name;
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        // On a new object, a RectTransform takes the Transform's place, as on UI objects.
        public T AddComponent<T>() where T : Component, new()
        {
            // Awake and OnEnable wait for the next Engine.Frame here, whereas Unity calls them
            // inside AddComponent on an active object.
            T component = new T { gameObject = this };
            if (component is Transform added)
            {
                components.Remove(transform);
                transform = added;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            // Deactivating sends no OnDisable here, unlike Unity, and reactivation sends OnEnable
            // only to behaviours a frame has woken.
            bool enabling = value && !activeSelf;
            activeSelf = value;
            if (enabling)
            {
                components.OfType<MonoBehaviour>().Where(b => b.awake).ToList().ForEach(b => b.Send("OnEnable"));
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awake;

        public void StartCoroutine(IEnumerator routine) => Engine.coroutines.Add(Engine.Nested(routine).GetEnumerator());

        internal void Send(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;

        public Transform Find(string name) => SceneManager.objects.Find(o => o.transform.parent == this && o.name == name)?.transform;

        public bool IsChildOf(Transform ancestor) => this == ancestor || (parent != null && parent.IsChildOf(ancestor));
        public Vector3 TransformPoint(Vector3 point) => position + point;
        public Vector3 InverseTransformPoint(Vector3 point) => point - position;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta, anchoredPosition;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        // No anchors: sizeDelta is the size, placed about the pivot.
        public Rect rect => Rect.MinMaxRect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, (1 - pivot.x) * sizeDelta.x, (1 - pivot.y) * sizeDelta.y);
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying never turns false here, unlike Unity, where it does when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Texture2D { }

    public class Material
    {
        public Texture2D mainTexture;
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    }

    public class Camera : Component
    {
        /// <summary>
        /// A plain field, null until assigned, unlike Unity, where main finds the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main;

        public Vector3 WorldToScreenPoint(Vector3 position) => position - transform.position + new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
    }

    public static class Engine
    {
        internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        // Awake, OnEnable and Start for new behaviours, then FixedUpdate, Update and coroutines.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> live = SceneManager.objects.FindAll(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            List<MonoBehaviour> fresh = live.FindAll(b => !b.awake);
            fresh.ForEach(b => b.awake = true);
            fresh.ForEach(b => b.Send("Awake"));
            fresh.ForEach(b => b.Send("OnEnable"));
            fresh.ForEach(b => b.Send("Start"));
            live.ForEach(b => b.Send("FixedUpdate"));
            live.ForEach(b => b.Send("Update"));
            coroutines.RemoveAll(routine => !routine.MoveNext());
            Input.pressed.Clear();
        }

        // What the routine yields, one a frame; a yielded IEnumerator runs to its end first.
        internal static IEnumerable Nested(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                foreach (object step in routine.Current is IEnumerator inner ? Nested(inner) : new[] { routine.Current })
                {
                    yield return step;
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        /// <summary>
        /// The cast throws unless a RectTransform was added first; in Unity an Image always has
        /// one.
        /// </summary>
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor;
    }

    public class Button : Component
    {
        public ColorBlock colors;
    }

    // A plain value, 1 at the top: nothing is laid out.
    public class ScrollRect : Component
    {
        public float verticalNormalizedPosition = 1f;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        /// <summary>
        /// Never null here, while Unity gives null when the scene has no EventSystem.
        /// </summary>
        public static EventSystem current { get; } = new EventSystem();
        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            // The switch happens at once here; Unity finishes the load in the next frame, so
            // GetActiveScene still gives the old scene right after the call.
            active = new Scene { name = sceneName };
            objects.Clear();
            Engine.coroutines.Clear();
        }
    }
}

namespace UnityEngine.Animations { }
