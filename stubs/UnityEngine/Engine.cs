// Stand-in for Unity's engine services (time, screen, input, prefs, resources, camera, physics, rendering and audio
// components, application, debug): headless; rendering and audio keep their state and draw or play nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }
    public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer }

    public static class Time
    {
        public const float Frame = 1f / 30f;
        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// Always one 1/30 s frame times timeScale, unlike Unity, where it is the measured length
        /// of the last frame.
        /// </summary>
        public static float deltaTime { get { return Frame * timeScale; } }
        public static float unscaledDeltaTime { get { return Frame; } }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 960 by 640 here, unlike Unity, which reports the real window size.
        /// </summary>
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
    }

    public static class Input
    {
        internal static bool held, down, up;
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 is ever pressed here, so any other button always reads false.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
    }

    // Kept in PlayerPrefs.txt in the working directory, read at start and written on every change.
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, object> prefs;

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (System.IO.File.Exists(File))
                {
                    foreach (string line in System.IO.File.ReadAllLines(File))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length < 3) continue;
                        string v = p[2].Replace("\\n", "\n").Replace("\\t", "\t");
                        prefs[p[1]] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                    }
                }
                return prefs;
            }
        }

        static void Set(string key, object value) { Prefs[key] = value; Save(); }
        static T Get<T>(string key, T defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is T t ? t : defaultValue; }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }

        public static void Save()
        {
            System.IO.File.WriteAllLines(File, Prefs.Select(p => string.Join("\t",
                p.Value is int ? "i" : p.Value is float ? "f" : "s", p.Key,
                Convert.ToString(p.Value, CultureInfo.InvariantCulture).Replace("\n", "\\n").Replace("\t", "\\t"))));
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        public static Object Load(string path, Type type)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            // Only text assets load here, from a Resources folder beside the program, and any
            // other type gives null, unlike Unity.
            if (!type.IsAssignableFrom(typeof(TextAsset)) || !Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
            return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = System.IO.File.ReadAllText(file) };
        }
        public static void UnloadUnusedAssets() { }
    }

    public class Texture : Object { }

    // Blank: the game's art is not here.
    public class Texture2D : Texture
    {
        /// <summary>
        /// The size is ignored here, so the texture has no pixels.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// A plain property that starts null here, unlike Unity, where reading it gives the
        /// renderer's own instance of its material.
        /// </summary>
        public Material material { get; set; }
        public bool enabled { get; set; } = true;
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class TrailRenderer : Renderer
    {
        public float time { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public Vector3 center { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public static int playCount;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Plays no sound; isPlaying stays true until Stop, even for a clip that would have ended
        /// in Unity, and playCount exists only in this stub.
        /// </summary>
        public void Play() { isPlaying = true; playCount++; }
        public void Stop() { isPlaying = false; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, -1);
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, -1); }

        // Against the enabled sphere colliders of active objects; a ray that starts inside a sphere does not hit it.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            bool hit = false;
            // Only sphere colliders are tested here, unlike Unity, which hits colliders of every
            // shape.
            foreach (SphereCollider s in Host.Live<SphereCollider>())
            {
                if (!s.enabled || (layerMask & (1 << s.gameObject.layer)) == 0) continue;
                Vector3 scale = s.transform.localToWorldMatrix.MultiplyPoint3x4(Vector3.right) - s.transform.position;
                float r = s.radius * scale.magnitude;
                Vector3 oc = ray.origin - (s.transform.position + s.center);
                float c = oc.sqrMagnitude - r * r;
                if (c <= 0) continue;
                float b = Vector3.Dot(oc, ray.direction);
                float disc = b * b - c;
                if (b > 0 || disc < 0) continue;
                float t = -b - Mathf.Sqrt(disc);
                if (t <= best)
                {
                    best = t;
                    hit = true;
                    hitInfo = new RaycastHit { point = ray.GetPoint(t), distance = t, collider = s };
                }
            }
            return hit;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get { return Host.Live<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); }
        }

        float TanHalf { get { return Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2); } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = p.z * TanHalf;
            return new Vector3((p.x / (h * aspect) + 1) / 2 * Screen.width, (p.y / h + 1) / 2 * Screen.height, p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = position.z * TanHalf;
            Vector3 p = new Vector3((position.x / Screen.width * 2 - 1) * h * aspect, (position.y / Screen.height * 2 - 1) * h, position.z);
            return transform.position + transform.rotation * p;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1)) - transform.position);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static void LoadLevel(int index) { Host.pendingLevel = index; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class GUILayout
    {
        public static bool Button(string text)
        {
            // Draws nothing here. It is true only for the first button whose text equals the
            // host's pending caption in that frame, unlike Unity, where it is true when the drawn
            // button is clicked.
            if (Host.pendingGui != text) return false;
            Host.pendingGui = null;
            return true;
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
