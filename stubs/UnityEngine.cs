// Stand-in for the Unity engine: the members that AnimaSamples, JingleObject and the HOTween
// replacement call, on a plain scene of named objects. No renderer, speaker or particle device:
// sounds, particles and animations print one line each and keep their state. Host.cs runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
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
    }

    // Kept as Euler degrees, each in [0, 360): the code only turns objects about one axis.
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; private set; }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
        }

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    // The host has no mouse: a button is found by its label, so its place is not kept.
    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, so every run draws the same numbers; Unity seeds its generator
        /// differently each run.
        /// </summary>
        static readonly System.Random numbers = new System.Random(0);

        public static float value => (float)numbers.NextDouble();

        public static int Range(int min, int max) => numbers.Next(min, max);
    }

    public static class Time
    {
        /// <summary>
        /// This is always exactly 1/60 s, and the clock below counts frames, not wall time. In
        /// Unity both follow the real frame times.
        /// </summary>
        public static float deltaTime => 1f / Host.FramesPerSecond;
        public static float realtimeSinceStartup => (float)Host.frame / Host.FramesPerSecond;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text) => text == Host.click;
    }

    public static class Application
    {
        public static int loadedLevel => 0;

        /// <summary>
        /// The index is ignored and loadedLevel is always 0. The host rebuilds its one scene at the
        /// end of the current frame, where Unity loads the level with that index.
        /// </summary>
        public static void LoadLevel(int index) => Host.reload = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class GameObject
    {
        public string name;
        public string tag;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Renderer renderer => GetComponent<Renderer>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
        public Animation animation => GetComponent<Animation>();
        internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>();

        /// <summary>
        /// Only sets the flag: unlike Unity, no OnEnable or OnDisable is called.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public Component AddComponent(Type type)
        {
            // Awake runs here even on an inactive object, where Unity waits until the object is
            // first active.
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                Host.Call(behaviour, "Awake");
            return component;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

        // "a/b" is an object named b whose parent is named a, at any depth; only active objects.
        public static GameObject Find(string name)
        {
            var names = name.Split('/');
            return Host.objects.Find(o => o.activeInHierarchy && Ends(o.transform, names));
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
        }

        static bool Ends(Transform transform, string[] names)
        {
            for (var i = names.Length - 1; i >= 0; i--, transform = transform.parent)
                if (transform == null || transform.name != names[i])
                    return false;
            return true;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
    }

    // Parents move their children; their rotation and scale are not passed on to them.
    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion localRotation { get; set; }
        public int childCount => children.Count;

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

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Quaternion rotation
        {
            get => localRotation;
            set => localRotation = value;
        }

        public Transform GetChild(int index) => children[index];

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class Material
    {
        public Vector2 mainTextureOffset { get; set; }
    }

    // Its bounds are the size of the object's scale; each renderer has a material of its own.
    public class Renderer : Component
    {
        public Bounds bounds => new Bounds { size = transform.localScale };
        public Material sharedMaterial { get; } = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class TextMesh : Component
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Host.Say("sound " + clip.name);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Host.Say("particles play " + name);
        }

        public void Stop()
        {
            isPlaying = false;
            Host.Say("particles stop " + name);
        }
    }

    public class Animation : Component
    {
        string playing;

        public bool IsPlaying(string name) => playing == name;

        public void CrossFade(string animation, float fadeLength)
        {
            playing = animation;
            Host.Say("animation " + name + " " + animation);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public AudioSource audio => gameObject.GetComponent<AudioSource>();

        public void StartCoroutine_Auto(IEnumerator routine) => Host.StartCoroutine(routine);
    }
}
