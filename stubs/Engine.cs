// Stand-in for the Unity engine (namespace UnityEngine), which is not rebuilt: the scene's objects and
// components, and Host, the host program's side, which runs the frames in Unity's order.
// Only the members that the game's scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;

        // Copies a GameObject with its components and puts the copy at the point given.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            // Only the object's own components are copied, shallowly, and its children are not,
            // unlike Unity, which copies the whole hierarchy; passing a component instead of a
            // GameObject throws here.
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            foreach (var c in source.components.Skip(1)) {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            return copy;
        }

        /// <summary>
        /// The frame casts each entry to GameObject, so destroying a component throws, and children
        /// stay in the scene list, unlike Unity, which can destroy a single component and takes
        /// children along with the object.
        /// </summary>
        public static void Destroy(Object obj, float t) => Host.destroys.Add((obj, Time.time + t));
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal bool destroyed;
        internal readonly List<Component> components = new();
        public readonly Transform transform;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes: no OnDisable or OnEnable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component {
        bool on = true;
        public bool enabled {
            get => on;
            set {
                // Turning a behaviour back on sends no OnEnable, unlike Unity.
                if (on && !value && this is MonoBehaviour b) Host.Send(b, "OnDisable");
                on = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) {
            if (routine.MoveNext()) Host.routines.Add((this, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.calls.Add(new Host.Call { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
        public void CancelInvoke(string methodName) => Host.calls.RemoveAll(c => c.owner == this && c.method == methodName);
        public static void print(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 position => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
        // Moves along the object's own axes.
        public void Translate(Vector3 translation) => localPosition += localRotation * translation;
    }

    public static class Time {
        public static float time, deltaTime, timeScale = 1;
        public static int frameCount;
    }

    // The host program's side: the scene, and frames run as Unity runs them.
    public static class Host {
        internal class Call { public MonoBehaviour owner; public string method; public float at, rate; }
        public static readonly List<GameObject> objects = new();
        internal static readonly List<(MonoBehaviour owner, IEnumerator body, float at)> routines = new();
        internal static readonly List<Call> calls = new();
        internal static readonly List<(Object obj, float at)> destroys = new();

        // Messages go by name, private methods too.
        internal static object Send(MonoBehaviour b, string message) =>
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(b, null);

        static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        static void Each(string message) {
            foreach (var b in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                if (Live(b)) {
                    if (message != "Start") Send(b, message);
                    else if (!b.started) {
                        b.started = true;
                        if (Send(b, message) is IEnumerator routine) b.StartCoroutine(routine);
                    }
                }
        }

        public static void Frame(float deltaTime) {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            Each("Start");
            Each("Update");
            foreach (var r in routines.ToList())
                if (Time.time > r.at) {
                    routines.Remove(r);
                    if (r.owner.gameObject.activeInHierarchy) r.owner.StartCoroutine(r.body);
                }
            for (Call c; (c = calls.Where(i => i.at <= Time.time).OrderBy(i => i.at).FirstOrDefault()) != null;) {
                if (c.rate > 0) c.at += c.rate;
                else calls.Remove(c);
                if (c.owner.gameObject.activeInHierarchy) Send(c.owner, c.method);
            }
            Each("LateUpdate");
            GUI.drawn.Clear();
            // OnGUI runs once per frame, unlike Unity, which calls it for each GUI event.
            Each("OnGUI");
            foreach (var d in destroys.Where(d => d.at <= Time.time).ToList()) {
                destroys.Remove(d);
                ((GameObject)d.obj).destroyed = true;
                objects.Remove((GameObject)d.obj);
            }
            Input.keyDown = null;
            Input.mouse = default;
        }

        // Empties the scene before a level is built.
        public static void Clear() {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            routines.Clear();
            calls.Clear();
            destroys.Clear();
            GUI.drawn.Clear();
        }
    }
}
