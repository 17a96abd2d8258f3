// Stand-in for the Unity engine (UnityEngine): only the members that the scripts call, plus the
// engine's player loop (PlayerLoop), which sends Awake, Start, Update and the mouse messages.
// It renders nothing; what happens outside the scene (sounds, links, quitting) is printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        /// <summary>
        /// Unity delays destruction to the end of the frame, removes children along with the object
        /// and accepts components; this stub marks and unlists only the given object at once, sends
        /// OnDestroy right away, and a component argument fails the GameObject cast.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = (GameObject)obj;
            gameObject.destroyed = true;
            GameObject.all.Remove(gameObject);
            gameObject.SendMessage("OnDestroy");
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag;
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// This only sets the flag. Unity runs OnEnable or OnDisable, and a first Awake, inside
        /// SetActive; here the scripts of a newly shown object get Awake and Start at the next
        /// Frame.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                component.Receive(methodName);
            }
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(gameObject => gameObject.activeInHierarchy && gameObject.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return all.Where(gameObject => gameObject.activeInHierarchy && gameObject.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        readonly HashSet<string> received = new HashSet<string>();

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // Awake and Start reach a component once, Update every frame.
        internal void Step(string message)
        {
            if (message == "Update" || received.Add(message))
            {
                Receive(message);
            }
        }

        internal virtual void Receive(string message)
        {
        }
    }

    public class MonoBehaviour : Component
    {
        // The messages are the scripts' own private methods, called by name as Unity calls them.
        internal override void Receive(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, null);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Transform parent;

        // Turns about one axis at a time, the only turns the scripts make.
        public void Rotate(Vector3 axis, float angle)
        {
            // Unity composes a rotation about the local axis and reports eulerAngles from 0 to
            // 360; this adds axis times angle to the stored angles, and % keeps the sign, so
            // turning by -30 from 0 stores -30.
            eulerAngles = eulerAngles + axis * angle;
            eulerAngles = new Vector3(eulerAngles.x % 360, eulerAngles.y % 360, eulerAngles.z % 360);
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class AudioSource : Component
    {
        public bool mute;
        public bool playOnAwake;

        public void Play()
        {
            if (!mute)
            {
                Console.WriteLine("sound: " + gameObject.name);
            }
        }

        internal override void Receive(string message)
        {
            if (message == "Awake" && playOnAwake)
            {
                Play();
            }
        }
    }

    public class Camera : Component
    {
    }

    public struct RaycastHit
    {
    }

    public class HideInInspector : Attribute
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

        public static Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
        }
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

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Vector4 v)
        {
            return new Color(v.x, v.y, v.z, v.w);
        }

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public override string ToString()
        {
            return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")";
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            // Unity measures the real time of the last frame; here it is always 1 /
            // targetFrameRate, e.g. 1/60 at 60 or 1/30 at 30.
            get { return 1f / Application.targetFrameRate; }
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * (random.Next(16777217) / 16777216f);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept only in memory, so unlike Unity nothing is saved between runs.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static string GetString(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static int GetInt(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }
    }

    public static class Application
    {
        // The stand-in plays every frame at this rate.
        public static int targetFrameRate = 60;

        public static event Action quitting;

        public static void OpenURL(string url)
        {
            Console.WriteLine("url: " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            if (quitting != null)
            {
                quitting();
            }
        }
    }

    // The host's side of the engine: the mouse, the keyboard and the frames.
    public static class PlayerLoop
    {
        static GameObject pressed;

        public static void MouseDown(GameObject target)
        {
            pressed = target;
            if (pressed)
            {
                pressed.SendMessage("OnMouseDown");
            }
        }

        public static void MouseUp()
        {
            if (pressed)
            {
                pressed.SendMessage("OnMouseUp");
                pressed.SendMessage("OnMouseUpAsButton");
            }
            pressed = null;
        }

        // A key pressed is down for the next frame only.
        public static void KeyDown(KeyCode key)
        {
            Input.down.Add(key);
        }

        public static void Frame()
        {
            foreach (string message in new[] { "Awake", "Start", "Update" })
            {
                foreach (GameObject gameObject in GameObject.all.ToArray())
                {
                    foreach (Component component in gameObject.components.ToArray())
                    {
                        if (gameObject && gameObject.activeInHierarchy)
                        {
                            component.Step(message);
                        }
                    }
                }
            }
            Input.down.Clear();
        }
    }
}
