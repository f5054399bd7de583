// Stand-in for the Unity engine (UnityEngine, with its UI Image and Timeline PlayableDirector): only the
// members the game's scripts call, plus Engine, the frame loop that a host drives in place of the editor.
// Nothing renders and no physics is simulated: the host sends the physics messages with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // A destroyed component leaves its object.
        public static void Destroy(Object obj)
        {
            if (obj is Component component) component.gameObject.components.Remove(component);
        }

        public static implicit operator bool(Object obj) => obj is not null;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Awake waits for the next frame, so the host wires the fields first, as the editor would.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value)
        {
            if (activeSelf)
                foreach (var script in components.OfType<MonoBehaviour>().ToList()) script.Call(methodName, value);
        }

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);
        public void Invoke(string methodName, float time) => Engine.Later(time, () => Call(methodName, null));
        public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);

        // The engine's messages are private methods called by name.
        internal void Call(string methodName, object value)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    /// <summary>
    /// The host's side of the engine: the loaded scene's objects, the frame loop, and the Invoke calls and
    /// coroutine steps waiting for their scaled time.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new();
        static readonly List<(float due, Action action)> pending = new();
        static float time;

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            var scripts = Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var s in scripts)
                if (!s.awoken && s.gameObject.activeSelf)
                {
                    s.awoken = true;
                    s.Call("Awake", null);
                }
            foreach (var s in scripts)
                if (s.awoken && !s.started && s.enabled && s.gameObject.activeSelf)
                {
                    s.started = true;
                    s.Call("Start", null);
                }
            foreach (var s in scripts)
                if (s.started && s.enabled && s.gameObject.activeSelf) s.Call("Update", null);
            time += Time.deltaTime;
            var due = pending.Where(p => p.due <= time).ToList();
            pending.RemoveAll(p => p.due <= time);
            foreach (var p in due) p.action();
        }

        public static void Unload()
        {
            Objects.Clear();
            pending.Clear();
        }

        internal static void Later(float seconds, Action action) => pending.Add((time + seconds, action));

        // Runs a coroutine up to its next yield, then waits for what it yielded.
        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext()) Later(routine.Current is WaitForSeconds wait ? wait.seconds : 0, () => Step(routine));
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public record struct Vector3(float x, float y, float z);

    public class Collider : Component { }
    public class WheelCollider : Collider { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collision
    {
        public Collision(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Debug.Log($"AudioSource: would play {clip?.name}");
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public static class Random
    {
        static readonly System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1f;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        // Set by the host, as the timeline asset would.
        public double duration;
        public void Play() => Debug.Log($"PlayableDirector: would play the timeline on {gameObject.name}");
    }
}
