// Stand-in for Unity's engine services: Time, Debug, Input, Screen, Application, Resources, Camera, Physics,
// renderers, text, colliders and audio, as plain data over the host's frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogException(Exception e) { Console.Error.WriteLine(e); }
    }

    public enum TouchPhase { Began, Moved, Ended }
    public enum DeviceOrientation { Portrait, PortraitUpsideDown }
    public enum ScreenOrientation { Portrait, PortraitUpsideDown }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        // fed by the host
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static DeviceOrientation deviceOrientation;
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 640 by 960 in this stub, whereas Unity's Screen.width and height report the
        /// actual display or window size.
        /// </summary>
        public const int width = 640, height = 960;
        public static ScreenOrientation orientation;
        public static int sleepTimeout;
    }

    public static class Application
    {
        static string _persistentDataPath;
        public static bool quitRequested;

        public static string persistentDataPath
        {
            get
            {
                string path = _persistentDataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "DoctorMeth");
                Directory.CreateDirectory(path);
                return path;
            }
            // Unity's persistentDataPath is read-only; this stub lets a setter choose the folder,
            // and the getter creates it.
            set { _persistentDataPath = value; }
        }

        /// <summary>
        /// Only sets a flag that the host loop checks, whereas Unity's Quit closes a built player.
        /// </summary>
        public static void Quit() { quitRequested = true; }
    }

    /// <summary>Reads the files copied beside the build: a Sprite per .png, an AudioClip per .wav; prefabs come from the host.</summary>
    public static class Resources
    {
        internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject)) return prefabs.TryGetValue(path, out GameObject go) ? go as T : null;
            string file = Path.Combine(Root, path + (typeof(T) == typeof(AudioClip) ? ".wav" : ".png"));
            return File.Exists(file) ? Asset<T>(file) : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir, typeof(T) == typeof(AudioClip) ? "*.wav" : "*.png").OrderBy(f => f, StringComparer.Ordinal).Select(Asset<T>).ToArray();
        }

        static T Asset<T>(string file) where T : Object
        {
            string name = Path.GetFileNameWithoutExtension(file);
            if (typeof(T) != typeof(AudioClip)) return new Sprite { name = name } as T;
            byte[] wav = File.ReadAllBytes(file);
            float length = (wav.Length - 44) / (float)BitConverter.ToInt32(wav, 28);
            return new AudioClip { name = name, length = length } as T;
        }

        // the files stay on disk; nothing is held to free
        public static void UnloadAsset(Object assetToUnload) { }
    }

    public class Sprite : Object { }
    public class Material : Object { }
    public class Font : Object { }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer
    {
        public bool castShadows, receiveShadows, useLightProbes;
    }

    public enum TextAnchor { MiddleRight }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
        public float characterSize = 1;
        public TextAnchor anchor;
        public Font font;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    /// <summary>Plays its clip for the clip's length of game time.</summary>
    public class AudioSource : Behaviour
    {
        float _startedAt = float.NegativeInfinity;
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get { return clip && Time.time - _startedAt < clip.length; } }
        public void Play() { _startedAt = Time.time; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    /// <summary>Orthographic, a 640x960 screen at 100 pixels a world unit, centred on the camera.</summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2) / 100f, c.y + (p.y - Screen.height / 2) / 100f, c.z + p.z);
        }

        /// <summary>
        /// Only the camera's position is used, so its rotation is ignored, unlike Unity, where a
        /// turned camera changes the mapping.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * 100 + Screen.width / 2, (p.y - c.y) * 100 + Screen.height / 2, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
    }

    public static class Physics
    {
        /// <summary>The nearest active, enabled BoxCollider that the ray crosses, tested in the box's own space.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled))
            {
                Vector3 o = box.transform.InverseTransformPoint(ray.origin) - box.center;
                Vector3 d = box.transform.InverseTransformPoint(ray.origin + ray.direction) - box.center - o;
                // A ray that starts inside a box hits it here at distance 0, whereas Unity's
                // Raycast does not detect a collider that contains the ray's origin.
                float near = 0, far = float.PositiveInfinity;
                float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(ds[i]) < 1e-9f)
                    {
                        if (Math.Abs(os[i]) > half[i]) near = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (-half[i] - os[i]) / ds[i], t2 = (half[i] - os[i]) / ds[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < hitInfo.distance) hitInfo = new RaycastHit { collider = box, distance = near };
            }
            return hitInfo.collider;
        }
    }
}
