// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which is
// not rebuilt: only the members the game's scripts call, under Unity's names, and Host, through which
// a host program lists the scenes, advances frames and starts over. No physics, rendering or Update
// loop: the host delivers physics messages with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Destruction takes effect at once and sends only OnDisable, whereas Unity delays it to
        /// the end of the current frame's update and also sends OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeSelf)
                {
                    go.activeSelf = false;
                    go.Switch(false);
                }
                go.components.ForEach(c => c.destroyed = true);
                go.destroyed = true;
                Host.objects.Remove(go);
            }
            else if (obj is Component c && !c.destroyed)
            {
                if (c.gameObject.activeSelf)
                {
                    GameObject.Switch(c as MonoBehaviour, false);
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        // Copies a GameObject with its components' field values; the copy wakes like a new object.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be the original here, and the rotation is ignored; Unity also
            // accepts a component, copying its whole GameObject with children, and applies the
            // rotation.
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
            copy.activeSelf = false;
            copy.transform.position = position;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour m)
                {
                    m.awoken = m.started = false;
                }
                copy.components.Add(clone);
            }
            copy.SetActive(source.activeSelf);
            return copy as T;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Host.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as GameObject) ?? ((Component)target).gameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            Host.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { name = name, gameObject = this };
            components.Add(component);
            if (activeSelf && !Host.loading)
            {
                Switch(component as MonoBehaviour, true);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value || destroyed)
            {
                return;
            }
            activeSelf = value;
            if (!Host.loading)
            {
                Switch(value);
            }
        }

        // Calls the named method, with the value where it takes one, on every script of the object.
        public void SendMessage(string methodName, object value)
        {
            // A method that no script has is skipped silently, whereas Unity's default
            // RequireReceiver option logs an error.
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
            {
                m.Call(methodName, value);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag missing from the tag list gives null here, unlike Unity, which throws for an
            // undefined tag.
            return Host.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag);
        }

        internal void Switch(bool on)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
            {
                if (activeSelf == on)
                {
                    Switch(m, on);
                }
            }
        }

        // Awake once, then OnEnable, on the way on; OnDisable on the way off.
        internal static void Switch(MonoBehaviour m, bool on)
        {
            if (m == null)
            {
                return;
            }
            if (on && !m.awoken)
            {
                m.awoken = true;
                m.Call("Awake");
            }
            if (m.awoken && m.enabled && m != null)
            {
                m.Call(on ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Only a position is kept, with no rotation, scale or parent, so nothing here has
        /// children, unlike Unity's Transform.
        /// </summary>
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    if (this is MonoBehaviour m && m.awoken && gameObject.activeSelf)
                    {
                        m.Call(value ? "OnEnable" : "OnDisable");
                    }
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Call(this, methodName, Time.time + time, -1));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Call(this, methodName, Time.time + time, repeatRate));
        }

        public void CancelInvoke(string methodName)
        {
            Host.invokes.RemoveAll(c => c.owner == this && c.method == methodName);
        }

        /// <summary>
        /// Returns nothing, and the routine stops only when its owner is destroyed; Unity returns a
        /// Coroutine and also stops it when the GameObject is deactivated.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Run(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // Finds the method by name, private ones too, as the engine does for its messages.
        internal void Call(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && !destroyed)
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
            }
        }
    }

    // What a host does in the engine's place.
    public static class Host
    {
        internal record Call(MonoBehaviour owner, string method, float due, float rate);
        class Routine
        {
            public Object owner;
            public IEnumerator steps;
            public float wake;
            public int frame;
        }

        // The build's scenes by build index, each with the code that builds it.
        public static (string name, Action build)[] Scenes = new (string, Action)[0];
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static bool loading;
        internal static int pendingScene = -1;
        internal static Scene activeScene;
        internal static AsyncOperation loadAsync;
        static int frameCount;

        // One frame of the given seconds of unscaled time.
        public static void Frame(float seconds)
        {
            frameCount++;
            foreach (GameObject go in objects.ToArray())
            {
                foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (go.activeSelf && m.awoken && m.enabled && !m.started && !m.destroyed)
                    {
                        m.started = true;
                        m.Call("Start");
                    }
                }
            }
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (Call call in invokes.Where(c => c.due <= Time.time).OrderBy(c => c.due).ToArray())
            {
                invokes.Remove(call);
                if (call.rate >= 0)
                {
                    invokes.Add(call with { due = call.due + call.rate });
                }
                call.owner.Call(call.method);
            }
            if (loadAsync != null)
            {
                if (loadAsync.progress >= 0.9f)
                {
                    pendingScene = loadAsync.sceneIndex;
                    loadAsync.isDone = true;
                    loadAsync = null;
                }
                else
                {
                    loadAsync.progress = Math.Min(loadAsync.progress + 0.3f, 0.9f);
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed)
                {
                    routines.Remove(r);
                }
                else if (r.frame < frameCount && Time.time >= r.wake)
                {
                    Step(r);
                }
            }
            if (pendingScene >= 0)
            {
                Load(pendingScene);
            }
        }

        // Starts over as after a restart: no objects, time at 0, saved values read again.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                Object.Destroy(go);
            }
            invokes.Clear();
            routines.Clear();
            pendingScene = -1;
            loadAsync = null;
            activeScene = default;
            Time.time = 0;
            Time.timeScale = 1;
            PlayerPrefs.values = null;
        }

        internal static void Run(Object owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            r.frame = frameCount;
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
            }
            else
            {
                r.wake = r.steps.Current is WaitForSeconds w ? Time.time + w.seconds : float.MinValue;
            }
        }

        static void Load(int index)
        {
            pendingScene = -1;
            foreach (GameObject go in objects.Where(g => !g.kept).ToArray())
            {
                Object.Destroy(go);
            }
            activeScene = new Scene { name = Scenes[index].name, buildIndex = index };
            int first = objects.Count;
            loading = true;
            Scenes[index].build();
            loading = false;
            foreach (GameObject go in objects.Skip(first).ToArray())
            {
                if (go.activeSelf && !go.destroyed)
                {
                    go.Switch(true);
                }
            }
        }
    }

    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        internal static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(path))
                    {
                        foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t')))
                        {
                            values[line[0]] = int.Parse(line[1]);
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        /// <summary>
        /// Writes a tab-separated text file in the working directory, and only when Save is called;
        /// Unity keeps values in a platform store and also writes them on quit.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Empty here; in Unity it clears errors from the developer console.
        /// </summary>
        public static void ClearDeveloperConsole()
        {
        }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Application
    {
        public static AsyncOperation LoadLevelAsync(int index)
        {
            // Progress is stepped by Host.Frame, 0.3 per frame up to 0.9, and the scene switches
            // the frame after, whereas Unity's progress follows real loading.
            return Host.loadAsync = new AsyncOperation { sceneIndex = index };
        }
    }

    public class AsyncOperation
    {
        internal int sceneIndex;
        public float progress;
        public bool isDone;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Identity is just the field-less default value here, whereas Unity's is (0, 0, 0, 1).
        /// </summary>
        public static Quaternion identity;
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip, lastOneShot;
        public bool mute, isPlaying;
        public float volume = 1;

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }

    public class Rigidbody : Component { public bool isKinematic; }
    public class HingeJoint : Component { }
    public class Collider : Component { }
    public class Collision { public GameObject gameObject; }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true, blocksRaycasts = true;
    }

    public class SerializeField : Attribute { }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height = 8) { } }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1;
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Image image;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            // A name not in Host.Scenes sets -1, so nothing loads and nothing is logged; Unity
            // logs an error for a scene missing from the build.
            Host.pendingScene = Array.FindIndex(Host.Scenes, s => s.name == sceneName);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.pendingScene = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return Host.activeScene;
        }
    }
}
