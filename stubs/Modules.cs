// Stand-in for the Unity engine's modules (namespace UnityEngine): maths, physics, camera, animation,
// audio, immediate-mode GUI, resources, player prefs, input and the device. Sounds and the loading
// indicator are printed as lines. Only the members that the game's scripts and the example call.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        /// <summary>
        /// A zero vector gives NaN components here, unlike Unity, which returns the zero vector.
        /// </summary>
        public Vector3 normalized => this * (1 / MathF.Sqrt(Dot(this, this)));
    }

    public struct Quaternion {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new(0, 0, 0, 1);

        // Degrees about z, then x, then y, as Unity turns them.
        public static Quaternion Euler(float x, float y, float z) => Turn(new Vector3(0, 1, 0), y) * Turn(new Vector3(1, 0, 0), x) * Turn(new Vector3(0, 0, 1), z);
        static Quaternion Turn(Vector3 axis, float degrees) {
            float half = degrees * MathF.PI / 360;
            var v = axis * MathF.Sin(half);
            return new(v.x, v.y, v.z, MathF.Cos(half));
        }
        public static Quaternion operator *(Quaternion a, Quaternion b) => new(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        public static Vector3 operator *(Quaternion q, Vector3 v) {
            var u = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }
    }

    public struct Rect {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new(1, 1, 1);
        public static Color red => new(1, 0, 0);
        public static Color yellow => new(1, 0.92f, 0.016f);
        public static Color green => new(0, 1, 0);
    }

    public static class Mathf {
        public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
        /// <summary>
        /// A min above max throws ArgumentException here through Math.Clamp, unlike Unity's
        /// Mathf.Clamp, which does not throw.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Random {
        static readonly System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public struct Ray {
        public Vector3 origin, direction;
        /// <summary>
        /// The direction is kept as given, unlike Unity's Ray, which normalizes it; Raycast here
        /// assumes unit length.
        /// </summary>
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit {
        public Collider collider;
        public Vector3 point;
    }

    // Every collider is a sphere of this radius about its object's position.
    public class Collider : Component {
        public float radius = 0.5f;
    }

    public static class Physics {
        // The nearest active collider that the ray meets, and the point where it meets it.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (var c in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>())) {
                var toCentre = c.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction);
                float off = Vector3.Dot(toCentre, toCentre) - along * along, r2 = c.radius * c.radius;
                if (off > r2) continue;
                float distance = along - MathF.Sqrt(r2 - off);
                if (distance < 0 || distance >= nearest) continue;
                nearest = distance;
                hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * distance };
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour {
        public float fieldOfView = 60;
        public static Camera main => Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Ray ViewportPointToRay(Vector3 position) {
            float slope = MathF.Tan(fieldOfView * MathF.PI / 360);
            var look = new Vector3((2 * position.x - 1) * slope * Screen.width / Screen.height, (2 * position.y - 1) * slope, 1);
            return new Ray(transform.position, (transform.rotation * look).normalized);
        }
    }

    public class AnimationClip : Object {
        public float length;
    }

    public class AnimationState {
        public int layer;
        public float speed = 1;
        internal float length, end;
    }

    public class Animation : Behaviour {
        readonly Dictionary<string, AnimationState> states = new();
        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { length = clip.length };
        /// <summary>
        /// An unknown clip name throws KeyNotFoundException here, and so does Play, unlike Unity,
        /// whose indexer returns null.
        /// </summary>
        public AnimationState this[string name] => states[name];
        // Stops the clips of the same layer; the clip plays for its length over its speed.
        public void Play(string animation) {
            var state = states[animation];
            foreach (var s in states.Values.Where(s => s.layer == state.layer)) s.end = 0;
            state.end = Time.time + state.length / state.speed;
        }
        public bool IsPlaying(string name) => Time.time < states[name].end;
        public bool isPlaying => states.Values.Any(s => Time.time < s.end);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour {
        /// <summary>
        /// volumeScale and the position are ignored; only the clip's name is printed.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => PlayClipAtPoint(clip, transform.position);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound: " + clip.name);
    }

    public static class AudioListener {
        public static float volume = 1;
    }

    // No particles are drawn.
    public class ParticleSystem : Component {
        public void Play() { }
    }

    public class Renderer : Behaviour { }
    public class CharacterController : Component { }
    public class Rigidbody : Component { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        public RequireComponent(Type type) { }
    }

    public class Texture : Object {
        public int width, height;
    }
    public class Texture2D : Texture { }

    public static class Resources {
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        // Reads Resources/NAME.png beside the program; width and height come from the PNG header.
        public static Object Load(string path, Type systemTypeInstance) {
            // The type argument is ignored: a found file always gives a Texture2D, so Load<T> with
            // any other T throws InvalidCastException, unlike Unity.
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file)) return null;
            var png = File.ReadAllBytes(file);
            return new Texture2D { name = path, width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
        }
    }

    // key=value lines in a text file, read on first use, written by Save and when the program quits.
    public static class PlayerPrefs {
        static string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values;
        public static string path { get => file; set { file = value; values = null; } }
        static Dictionary<string, string> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new();

        public static string GetString(string key) => Values.GetValueOrDefault(key, "");
        public static void SetString(string key, string value) => Values[key] = value;
        public static int GetInt(string key) => int.TryParse(GetString(key), out var i) ? i : 0;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
    }

    public enum TextAnchor { MiddleCenter }

    public class GUIStyleState {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle {
        public GUIStyleState normal = new(), hover = new(), active = new();
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyle() { }
        /// <summary>
        /// Copies only alignment, fontSize and normal.textColor, unlike Unity's copy constructor,
        /// which copies the whole style.
        /// </summary>
        public GUIStyle(GUIStyle other) {
            alignment = other.alignment;
            fontSize = other.fontSize;
            normal.textColor = other.normal.textColor;
        }
    }

    public class GUISkin : Object {
        public GUIStyle label = new();
        public GUIStyle[] customStyles;
    }

    // Keeps what the last OnGUI pass drew, for the host to print: the textures by name with their rects,
    // and the window's rect, label and colour. drag is a mouse drag that the host hands in.
    public static class GUI {
        public delegate void WindowFunction(int id);
        public static GUISkin skin = new();
        public static Color color = Color.white;
        public static readonly List<(string name, Rect rect)> drawn = new();
        public static Rect window;
        public static string label;
        public static Color labelColor;
        public static Vector2 drag;

        public static void DrawTexture(Rect position, Texture image) => drawn.Add((image.name, position));
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) {
            window = clientRect;
            labelColor = color;
            func(id);
            return window;
        }
        /// <summary>
        /// position and style are ignored; only the last label's text is kept.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => label = text;
        public static void DragWindow(Rect position) {
            window.x += drag.x;
            window.y += drag.y;
            drag = default;
        }
    }

    public enum KeyCode { Escape }

    // keyDown and mouse are set by the host for one frame.
    public static class Input {
        public static KeyCode? keyDown;
        public static Vector2 mouse;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
        /// <summary>
        /// An unknown axis name gives 0 here, unlike Unity, which throws for an axis that is not
        /// set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouse.x : axisName == "Mouse Y" ? mouse.y : 0;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Screen {
        /// <summary>
        /// Fixed at 1920 by 1080 rather than the real display; ViewportPointToRay takes its aspect
        /// from these.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    public static class Application {
        public static bool isPlaying => true;
        // The host builds level n.
        public static Action<int> loadLevel;
        public static void LoadLevel(int index) => loadLevel(index);
        /// <summary>
        /// Only saves the prefs; the program keeps running, unlike Unity's Quit.
        /// </summary>
        public static void Quit() => PlayerPrefs.Save();
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() => Console.WriteLine("loading...");
    }
}
