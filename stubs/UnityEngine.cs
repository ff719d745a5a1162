// Stand-in for the Unity engine, which is not on these machines: only the members that the scripts,
// the start and the tests use, under Unity's names. Nothing is rendered and there is no physics:
// positions are world positions and a rotation adds Euler angles. Engine.Frame does the player's
// part, one frame of Start, FixedUpdate, Update and Invoke calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// This only tests for null; Unity also counts a destroyed object as false.
        /// </summary>
        public static implicit operator bool(Object obj) => obj != null;

        public override string ToString() => name + " (" + GetType() + ")";
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() =>
            transform.SelfAndActiveChildren().SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;
        private bool awake;
        internal bool started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value == isEnabled)
                    return;
                isEnabled = value;
                if (gameObject.activeInHierarchy)
                    Send(value ? "OnEnable" : "OnDisable");
            }
        }

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Send("Awake");
            }
            if (enabled)
                Send("OnEnable");
        }

        // Calls a message such as Update by name, whatever its access, as Unity does.
        internal void Send(string message)
        {
            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public |
                    BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<(string method, float due)> invokes = new List<(string, float)>();

        public void Invoke(string methodName, float time) => invokes.Add((methodName, Time.time + time));
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only an exact name matches here; Unity also reads a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        // Awake and OnEnable run now on an active object, else when it is activated.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is Behaviour behaviour && activeInHierarchy)
                behaviour.Wake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public void SetActive(bool value)
        {
            // Only this object's own behaviours are woken or disabled, even under an inactive
            // parent; Unity also tells children whose activeInHierarchy changes, and wakes nothing
            // under an inactive parent.
            if (value == activeSelf)
                return;
            activeSelf = value;
            foreach (Behaviour behaviour in components.OfType<Behaviour>().ToList())
            {
                if (value)
                    behaviour.Wake();
                else if (behaviour.enabled)
                    behaviour.Send("OnDisable");
            }
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        private Vector3 angles;

        /// <summary>
        /// A plain world position: children keep theirs when the parent moves, unlike Unity, where
        /// they move with it.
        /// </summary>
        public Vector3 position { get; set; }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        // The z axis after Unity's turn order: z, then x, then y.
        public Vector3 forward
        {
            get
            {
                float x = angles.x * MathF.PI / 180f, y = angles.y * MathF.PI / 180f;
                return new Vector3(MathF.Sin(y) * MathF.Cos(x), -MathF.Sin(x), MathF.Cos(y) * MathF.Cos(x));
            }
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) => Rotate(eulers.x, eulers.y, eulers.z, relativeTo);

        /// <summary>
        /// relativeTo is ignored, so Space.World and Space.Self turn alike, unlike Unity.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self) =>
            eulerAngles = new Vector3(angles.x + xAngle, angles.y + yAngle, angles.z + zAngle);

        internal IEnumerable<Transform> SelfAndActiveChildren() =>
            children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.SelfAndActiveChildren()).Prepend(this);

        private static float Wrap(float degrees) => (degrees % 360f + 360f) % 360f;
    }

    public class Renderer : Component
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f);
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1920 × 1080; Unity reports the real screen or window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    // Looks along +z from its position; a perspective camera sees 60 degrees high.
    public class Camera : Behaviour
    {
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;

        /// <summary>
        /// Any enabled camera on an active object serves here; Unity's Camera.main takes only a
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main =>
            GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = orthographic ? orthographicSize : position.z * MathF.Tan(MathF.PI / 6f);
            float unitsPerPixel = 2f * halfHeight / Screen.height;
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x - Screen.width / 2f) * unitsPerPixel,
                eye.y + (position.y - Screen.height / 2f) * unitsPerPixel, eye.z + position.z);
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public abstract bool OverlapPoint(Vector2 point);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        public override bool OverlapPoint(Vector2 point) =>
            MathF.Abs(point.x - transform.position.x) <= size.x / 2f && MathF.Abs(point.y - transform.position.y) <= size.y / 2f;
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

        public void SetVector(string name, Vector4 value) => vectors[name] = value;

        public Vector4 GetVector(string name) => vectors.TryGetValue(name, out Vector4 value) ? value : default;
    }

    public static class Shader
    {
        private static readonly HashSet<string> keywords = new HashSet<string>();

        public static void EnableKeyword(string keyword) => keywords.Add(keyword);

        public static void DisableKeyword(string keyword) => keywords.Remove(keyword);

        public static bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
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

        public static Vector3 up => new Vector3(0f, 1f, 0f);

        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);

        public static implicit operator Vector4(Vector3 v) => new Vector4(v.x, v.y, v.z, 0f);
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public static float InverseLerp(float a, float b, float value) => a == b ? 0f : Math.Clamp((value - a) / (b - a), 0f, 1f);
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }

        internal static void Advance(float seconds)
        {
            deltaTime = seconds;
            time += seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public enum Space
    {
        World,
        Self
    }

    public sealed class ExecuteInEditMode : Attribute
    {
    }

    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored and AddComponent adds nothing for it; Unity adds the required
        /// component when the script is added.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    // Not Unity's: the host's calls, as Unity's player makes them.
    public static class Engine
    {
        // One frame of the given length on the enabled behaviours of active objects.
        public static void Frame(float seconds)
        {
            Time.Advance(seconds);
            foreach (MonoBehaviour behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            // FixedUpdate runs once a frame whatever the frame's length, unlike Unity, which runs
            // it on a fixed time step.
            Live().ForEach(b => b.Send("FixedUpdate"));
            Live().ForEach(b => b.Send("Update"));
            foreach (MonoBehaviour behaviour in Live())
            {
                foreach (var call in behaviour.invokes.Where(c => c.due <= Time.time).ToList())
                {
                    behaviour.invokes.Remove(call);
                    behaviour.Send(call.method);
                }
            }
        }

        // Forgets every object, before a new scene is built.
        public static void Clear() => GameObject.all.Clear();

        private static List<MonoBehaviour> Live() => GameObject.all.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f);
    }

    public class Text : Graphic
    {
        public string text { get; set; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            // Any name is stored and true is returned; Unity's mixer returns false for a name that
            // is not an exposed parameter.
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}
