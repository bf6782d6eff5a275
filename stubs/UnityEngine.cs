// Stand-in for the Unity engine, which these machines lack: only the members the scripts and
// the host example call. No rendering and no physics beyond a ray against spheres.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// Prints the default float text, such as RGBA(0.5, 0.5, 0.5, 1), unlike Unity, which
        /// prints three decimals; the tests match this shorter form.
        /// </summary>
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public enum KeyCode { Escape }

    // The engine's loop: the host registers a builder for each scene and runs frames. A scene
    // loaded at the end of a frame runs its first frame at once, so that it is what shows next.
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string next;
        public static bool quit, escape;

        public static void Load(string name)
        {
            objects.Clear();
            next = null;
            scenes[name]();
        }

        public static void Frame()
        {
            Call("Start", false);
            Call("Update", true);
            escape = false;
            if (next != null)
            {
                Load(next);
                Frame();
            }
        }

        static void Call(string method, bool started)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var b in objects.SelectMany(g => g.parts.OfType<MonoBehaviour>()).ToList())
            {
                if (b.started == started && b.enabled && b.gameObject.activeInHierarchy && objects.Contains(b.gameObject))
                {
                    b.started = true;
                    b.GetType().GetMethod(method, flags)?.Invoke(b, null);
                }
            }
        }
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf = true;
        public List<Component> parts = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            parts.Add(c);
            return c;
        }

        public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 position;
        Vector3 own;

        // The parent's rotation plus this one's, each axis in 0..360.
        public Vector3 eulerAngles
        {
            // There is no setter, unlike Unity, where eulerAngles can be set and rotations are
            // composed rather than added axis by axis.
            get
            {
                var p = parent == null ? new Vector3() : parent.eulerAngles;
                return new Vector3(Wrap(p.x + own.x), Wrap(p.y + own.y), Wrap(p.z + own.z));
            }
        }

        public Vector3 forward
        {
            get
            {
                double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
            }
        }

        static float Wrap(float a) => (a % 360 + 360) % 360;

        /// <summary>
        /// Only adds to the stored angles, unlike Unity's Rotate, which composes a rotation in
        /// local space.
        /// </summary>
        public void Rotate(float x, float y, float z) => own = new Vector3(own.x + x, own.y + y, own.z + z);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);

        /// <summary>
        /// Removes the object at once and leaves its children listed, unlike Unity, which destroys
        /// the object and its children after the current frame's updates.
        /// </summary>
        public static void Destroy(GameObject obj) => Engine.objects.Remove(obj);
    }

    public class Camera : Behaviour { }

    public class Canvas : Behaviour { }

    public class Animator : Behaviour { }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class SphereCollider : Component
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        // The nearest active object with a SphereCollider that the ray passes through.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (var g in Engine.objects)
            {
                var c = g.GetComponent<SphereCollider>();
                if (c == null || !g.activeInHierarchy)
                {
                    continue;
                }
                var v = g.transform.position - origin;
                float t = v.x * direction.x + v.y * direction.y + v.z * direction.z;
                if (t > 0 && t < best && v.x * v.x + v.y * v.y + v.z * v.z - t * t <= c.radius * c.radius)
                {
                    best = t;
                    hit.transform = g.transform;
                }
            }
            return hit.transform != null;
        }
    }

    // Kept in a file in the working folder, so values last from one run to the next.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs()
        {
            if (prefs == null)
            {
                prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
            }
            return prefs;
        }

        public static int GetInt(string key) => Prefs().TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            Prefs()[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            prefs = null;
            File.Delete(file);
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 1/60 s, unlike Unity, which measures each frame.
        /// </summary>
        public static float deltaTime => 1 / 60f;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && Engine.escape;
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;

        public static void LoadLevel(string name) => Engine.next = name;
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
        public Color color = new Color(1, 1, 1);
        public float fillAmount = 1;
    }
}
