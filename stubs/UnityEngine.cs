// A plain stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement),
// not Unity itself: only the members the game's scripts call, on one static world that runs frame by
// frame. What a device would show or play is written to standard output, one tagged line each. The
// Host class at the end is the player's side, through which the example and the tests run the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    /// <summary>
    /// Unity overloads == so that a destroyed object equals null; this class does not, so
    /// references to destroyed objects stay non-null here.
    /// </summary>
    public class Object {
        public string name;

        /// <summary>
        /// Only a GameObject can be destroyed here, and it is only flagged until the end of the
        /// frame or the next load; Unity's Destroy also accepts a component and removes just that
        /// component.
        /// </summary>
        public static void Destroy(Object obj) { ((GameObject)obj).destroyed = true; }
        /// <summary>
        /// Only a GameObject is accepted here; Unity also takes a component and keeps its object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

        public static T FindObjectOfType<T>() where T : Component {
            return Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object {
        internal bool destroyed, kept, active = true;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { active = value; }

        /// <summary>
        /// Unity calls Awake on a new MonoBehaviour of an active object inside AddComponent; here
        /// Awake waits for the next Load or Frame pass.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public static GameObject Find(string name) {
            return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component {
        class Routine { public IEnumerator body; public float left; public int frame; }

        bool awoken, started;
        readonly List<Routine> routines = new List<Routine>();

        public void StartCoroutine(IEnumerator routine) {
            Routine running = new Routine { body = routine };
            if (Step(running))
                routines.Add(running);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) {
            StartCoroutine(Repeat(methodName, time, repeatRate));
        }

        public static void print(object message) { Console.WriteLine("[print] " + message); }

        IEnumerator Repeat(string methodName, float time, float repeatRate) {
            if (time > 0)
                yield return new WaitForSeconds(time);
            while (true) {
                Call(methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }

        // Runs the body to its next yield; a WaitForSeconds waits that much scaled time, anything
        // else one frame.
        bool Step(Routine routine) {
            if (!routine.body.MoveNext())
                return false;
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.left = wait == null ? 0 : wait.seconds;
            routine.frame = Host.frame;
            return true;
        }

        void Call(string method) {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }

        internal void Run(string pass) {
            if (pass == "Awake" && !awoken) {
                awoken = true;
                Call(pass);
            } else if (pass == "Start" && awoken && !started) {
                started = true;
                Call(pass);
            } else if (pass == "Update" && started) {
                Call(pass);
            } else if (pass == null) {
                // Routines of an inactive object are skipped and resume when it is active again;
                // Unity stops all coroutines when their object is deactivated.
                foreach (Routine routine in routines.ToList())
                    if (routine.frame != Host.frame && (routine.left -= Time.deltaTime) <= 1e-4f && !Step(routine))
                        routines.Remove(routine);
            }
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
    }

    public class Transform : Component {
        /// <summary>
        /// Position is kept in world space and does not follow the parent, unlike Unity, where
        /// moving a parent moves its children.
        /// </summary>
        public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
        public Transform parent;

        // Euler angles are degrees: x the pitch (positive looks down), y the yaw.
        public Vector3 forward {
            get {
                double pitch = eulerAngles.x * Math.PI / 180, yaw = eulerAngles.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
        }

        /// <summary>
        /// Angles are simply added and never wrapped; Unity composes the rotation in local space
        /// and reports Euler angles from 0 to 360, so the two differ once both pitch and yaw are
        /// set.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) {
            eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
        }

        public void LookAt(Transform target) {
            Vector3 d = target.position - position;
            double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = Math.Atan2(d.x, d.z);
            eulerAngles = new Vector3((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), eulerAngles.z);
        }
    }

    public class Collider : Component { }

    public class SphereCollider : Collider {
        public float radius = 0.5f;
    }

    public struct RaycastHit {
        public Collider collider;
    }

    public static class Physics {
        // Casts a ray along a unit direction and gives the nearest active sphere it meets.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (SphereCollider sphere in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<SphereCollider>())) {
                Vector3 m = origin - sphere.transform.position;
                // The radius ignores the object's scale, and the sphere is centred on the
                // transform's position; Unity scales the radius and adds the collider's center
                // offset.
                float b = Vector3.Dot(m, direction), c = Vector3.Dot(m, m) - sphere.radius * sphere.radius;
                float distance = b * b - c < 0 ? -1 : -b - (float)Math.Sqrt(b * b - c);
                if (distance >= 0 && distance <= nearest) {
                    nearest = distance;
                    hitInfo.collider = sphere;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public static class Mathf {
        /// <summary>
        /// When min exceeds max this gives max, while Unity's Clamp gives min.
        /// </summary>
        public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
    }

    public static class Random {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine("[log] " + message); }
    }

    public class SerializeField : Attribute { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Component {
        public void PlayOneShot(AudioClip clip) {
            if (!AudioListener.pause)
                Console.WriteLine("[sound] " + clip.name);
        }
    }

    public static class AudioListener {
        public static bool pause;
    }

    public static class Time {
        public static float timeScale = 1, deltaTime;
    }

    // The ints are kept in PlayerPrefs.txt in the working directory, so they outlive the player.
    public static class PlayerPrefs {
        const string file = "PlayerPrefs.txt";

        public static int GetInt(string key) {
            int value;
            return Read().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value) {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }

        static Dictionary<string, int> Read() {
            if (!File.Exists(file))
                return new Dictionary<string, int>();
            return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        }
    }

    public enum KeyCode { Escape }

    public static class Input {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static float GetAxis(string axisName) {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0;
        }
    }

    public static class Application {
        public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }

        public static void Quit() {
            Console.WriteLine("[quit]");
            Host.quit = true;
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld {
        static AndroidActivityIndicatorStyle style;

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle indicatorStyle) { style = indicatorStyle; }
        public static void StartActivityIndicator() { Console.WriteLine("[spinner] " + style); }
    }

    // The player's side, not Unity's API: scenes are built by builders registered under their names.
    public static class Host {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending;
        internal static int frame;
        public static bool quit;

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static void Register(string scene, Action build) { scenes[scene] = build; }

        // Every object not kept by DontDestroyOnLoad goes, then the scene is built and started.
        public static void Load(string scene) {
            foreach (GameObject o in objects.Where(o => !o.kept))
                o.destroyed = true;
            objects.RemoveAll(o => o.destroyed);
            scenes[scene]();
            Run("Awake", "Start");
        }

        // A scene asked for in the last frame replaces the old one before this frame runs.
        public static void Frame(float seconds) {
            if (pending != null) {
                string scene = pending;
                pending = null;
                Load(scene);
            }
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Run("Awake", "Start", "Update", null);
            Input.down.Clear();
            Input.up.Clear();
            Input.axes.Clear();
            objects.RemoveAll(o => o.destroyed);
        }

        static void Run(params string[] passes) {
            foreach (string pass in passes)
                foreach (MonoBehaviour behaviour in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()))
                    if (behaviour.gameObject.activeInHierarchy)
                        behaviour.Run(pass);
        }

        public static void Press(KeyCode key) { Input.down.Add(key); }
        public static void Release(KeyCode key) { Input.up.Add(key); }
        public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }

        // Taps the showing button of that name; only an interactable one answers.
        public static bool Tap(string name) {
            UI.Button button = GameObject.Find(name)?.GetComponent<UI.Button>();
            if (button == null || !button.interactable)
                return false;
            button.onClick.Invoke();
            return true;
        }
    }
}

namespace UnityEngine.UI {

    public class Text : Component {
        public string text = "";
    }

    public class Image : Component {
        public Sprite overrideSprite;
    }

    public class Button : Component {
        public class ButtonClickedEvent {
            Action calls;
            public void AddListener(Action call) { calls += call; }
            internal void Invoke() { calls?.Invoke(); }
        }

        public bool interactable = true;
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();
        public Image image { get { return GetComponent<Image>(); } }
    }
}

namespace UnityEngine.SceneManagement {

    public static class SceneManager {
        // The scene is replaced once this frame is over.
        public static void LoadScene(string sceneName) { Host.pending = sceneName; }
    }
}
