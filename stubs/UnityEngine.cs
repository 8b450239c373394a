// Stand-in of the game engine, written for running src/ without it: it creates objects, sends their
// messages, steps time, coroutines, Invoke and simple 2D physics, and keeps PlayerPrefs in a file.
// Nothing is drawn. Engine is the stand-in's own entry: it loads a scene built in code and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // A destroyed object compares equal to null, as in the engine.
        internal virtual bool Gone => false;

        /// <summary>
        /// Only a GameObject is destroyed here, and at once. A component passed in is left as it
        /// is, while Unity removes it, and Unity destroys objects only after the current frame's
        /// updates.
        /// </summary>
        public static void Destroy(Object target)
        {
            (target as GameObject)?.Remove();
        }

        /// <summary>
        /// Does nothing here, where Unity marks the object to survive the next scene load.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static bool operator ==(Object a, Object b) => a is null || a.Gone ? b is null || b.Gone : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal override bool Gone => destroyed;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour script && !Engine.loading && activeInHierarchy)
            {
                script.Activate(true);
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy && !Engine.loading)
            {
                Refresh(!was);
            }
        }

        void Refresh(bool on)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                if (!destroyed) script.Activate(on);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) child.gameObject.Refresh(on);
            }
        }

        internal void Remove()
        {
            if (destroyed) return;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                if (activeInHierarchy) script.Activate(false);
                if (script.awoken) script.Send("OnDestroy");
            }
            destroyed = true;
            Engine.objects.Remove(this);
            Engine.invokes.RemoveAll(call => call.owner.gameObject == this);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                script.Send(methodName, value == null ? new object[0] : new[] { value });
            }
        }

        // Finds hidden objects too, so that the start can reach every object of its scene.
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal override bool Gone => gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (gameObject.activeInHierarchy) Switch(value);
            }
        }

        internal virtual void Switch(bool value) { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Activate(bool value)
        {
            if (value && !awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (enabled && !Gone) Switch(value);
        }

        internal override void Switch(bool value)
        {
            if (!awoken) return;
            if (!value) StopAllCoroutines();
            Send(value ? "OnEnable" : "OnDisable");
        }

        // Messages are found by name, private ones too.
        internal void Send(string method, params object[] args)
        {
            // A message that no script has is skipped silently, where Unity's SendMessage logs an
            // error by default. A method also matches only when it has exactly as many parameters
            // as values are sent, while Unity calls a parameterless method even when a value is
            // given.
            MethodInfo found = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            found?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        /// <summary>
        /// Returns nothing here, where Unity returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Routine started = new Routine { owner = this, steps = routine };
            Engine.routines.Add(started);
            started.Step();
        }

        public void StopAllCoroutines() => Engine.routines.RemoveAll(routine => routine.owner == this);

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.clock + time));
        }
    }

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator steps;
        public long frame;

        // Runs to the next yield: null waits a frame, WaitForSecondsRealtime that much real time.
        public void Step()
        {
            if (!steps.MoveNext())
            {
                Engine.routines.Remove(this);
                return;
            }
            WaitForSecondsRealtime wait = steps.Current as WaitForSecondsRealtime;
            // Real time is counted in whole 0.02 s frames here: a 2 s wait is Ceiling(2 / 0.02 -
            // 1e-4) = 100 frames. Any other yielded value waits just one frame.
            frame = Engine.frame + (wait == null ? 1 : (long)Math.Ceiling(wait.seconds / Engine.FrameTime - 1e-4));
        }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public class Transform : Component
    {
        /// <summary>
        /// position is a plain field here, so moving a parent does not move its children, unlike
        /// Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion localRotation;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // A new parent does not take the transform out of its old parent's children here,
                // unlike Unity, which moves it.
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Angles are added as they are and never wrapped, so z can pass 360 here, while
            // Unity's eulerAngles stay within 0 to 360.
            localRotation = Quaternion.Euler(localRotation.eulerAngles + new Vector3(xAngle, yAngle, zAngle));
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    // A plain holder of Euler angles.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color clear => new Color(0, 0, 0, 0);
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)Math.Sin(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);

        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (maxInclusive - minInclusive) * random.Next(int.MaxValue) / (int.MaxValue - 1f);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    // Each body while awake: gravity and drag change its velocity, and the velocity moves it.
    public class Rigidbody2D : Component
    {
        Vector2 speed;
        bool asleep;
        public float drag, gravityScale = 1, mass = 1;

        public Vector2 velocity
        {
            get { return speed; }
            set { speed = value; asleep = false; }
        }

        public void Sleep() { asleep = true; }
        public void WakeUp() { asleep = false; }

        internal void Step(float deltaTime)
        {
            if (asleep) return;
            speed.y -= 9.81f * gravityScale * deltaTime;
            speed.x /= 1 + drag * deltaTime;
            speed.y /= 1 + drag * deltaTime;
            Vector3 at = transform.position;
            transform.position = new Vector3(at.x + speed.x * deltaTime, at.y + speed.y * deltaTime, at.z);
        }
    }

    // Kept in a file in the working directory, so that a later run reads what an earlier one saved.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "\t" + pair.Value));
        }

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static float GetFloat(string key, float defaultValue) =>
            Values.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            values = null;
            File.Delete(FileName);
        }

        internal static void Reload() { values = null; }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip;
    }

    // Its clips are blank placeholders by name and length; the first plays at start, but no clip is
    // current until the first frame evaluates it.
    public class Animator : Behaviour
    {
        public AnimationClip[] clips = new AnimationClip[0];
        string playing;

        public string state => playing ?? clips.FirstOrDefault()?.name;

        public void Play(string stateName) { playing = stateName; }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => Engine.frame == 0 ? new AnimatorClipInfo[0] :
            clips.Where(clip => clip.name == state).Select(clip => new AnimatorClipInfo { clip = clip }).ToArray();
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1);
    }

    public class MeshRenderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class Sprite : Object { }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute { }

    public class ExecuteInEditMode : Attribute { }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // The device: nothing vibrates, it is only told.
    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("Handheld: the device vibrated"); }
    }

    // The stand-in's own entry: loads a scene built in code and runs its frame loop.
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static bool loading;
        internal static long frame;
        internal static double clock;

        public static IReadOnlyList<GameObject> Objects => objects;

        // As a scene file loads: what build makes gets no message until it ends, then every active
        // object gets Awake and OnEnable.
        public static void Load(Action build)
        {
            loading = true;
            build();
            loading = false;
            foreach (GameObject gameObject in objects.ToArray())
            {
                foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!script.awoken && !gameObject.destroyed && gameObject.activeInHierarchy) script.Activate(true);
                }
            }
        }

        // Sets a serialized field by name, private ones too, as the scene file or the inspector
        // does; a change after loading is an inspector change and calls OnValidate.
        public static void Set(Object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
            if (!loading) (target as MonoBehaviour)?.Send("OnValidate");
        }

        // A new run of the program: every object is gone, time starts again, PlayerPrefs are reread.
        public static void Reset()
        {
            foreach (GameObject gameObject in objects) gameObject.destroyed = true;
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            frame = 0;
            clock = 0;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            PlayerPrefs.Reload();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        static IEnumerable<MonoBehaviour> Live() => objects.ToArray()
            .SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>().ToArray())
            .Where(script => !script.Gone && script.enabled && script.gameObject.activeInHierarchy);

        // One frame of 0.02 s real time: Start, then while time runs FixedUpdate and physics, then
        // Update, Invoke and coroutines.
        static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            clock += Time.deltaTime;
            Time.time = (float)clock;
            foreach (MonoBehaviour script in Live().Where(script => !script.started))
            {
                script.started = true;
                script.Send("Start");
            }
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour script in Live()) script.Send("FixedUpdate");
                foreach (Rigidbody2D body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToArray())
                {
                    body.Step(Time.deltaTime);
                }
            }
            foreach (MonoBehaviour script in Live()) script.Send("Update");
            foreach (var call in invokes.Where(call => call.due <= clock + 1e-4).ToArray())
            {
                invokes.Remove(call);
                call.owner.Send(call.method);
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.frame <= frame && routines.Contains(routine)) routine.Step();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // The game has one scene, at build index 0.
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene();
    }
}

namespace UnityEngine.UI
{
    // Stand-in of the UI package: nothing is drawn.
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
