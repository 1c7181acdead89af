// Stand-in for the Unity engine, not Unity's code: objects, components, look-ups and behaviours,
// written from what the game's scripts call. See README.md and ../shared/engine.md.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object is null and false, as in the engine.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        internal Object Copy() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Engine.Clone(original, position, rotation);
        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object
            => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            all.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was && !activeInHierarchy)
                foreach (var animator in Tree(true).SelectMany(g => g.components).OfType<Animator>()) animator.Disabled();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { go = this };
            components.Add(c);
            return c;
        }

        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public bool TryGetComponent<T>(out T component) => (component = GetComponent<T>()) != null;
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => Tree(false).SelectMany(g => g.components).OfType<T>().ToArray();

        // This object and its children, depth first; only those active in the hierarchy unless all are asked for.
        internal IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var g in child.gameObject.Tree(includeInactive)) yield return g;
        }

        /// <summary>
        /// Matches the whole name only, where Unity also takes a path of names joined by slashes.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined gives null here, where Unity throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public override string name { get => go.name; set => go.name = value; }

        public bool CompareTag(string t) => go.CompareTag(t);
        public T GetComponent<T>() => go.GetComponent<T>();
        public bool TryGetComponent<T>(out T component) => go.TryGetComponent(out component);
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();

        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Timer { owner = this, method = methodName, at = Time.time + time });

        public void CancelInvoke()
        {
            foreach (var i in Engine.invokes.Where(i => ReferenceEquals(i.owner, this))) i.dead = true;
            Engine.invokes.RemoveAll(i => i.dead);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Timer { owner = this, routine = routine };
            Engine.routines.Add(r);
            Engine.Advance(r);
            return new Coroutine();
        }

        public void StopAllCoroutines()
        {
            foreach (var r in Engine.routines.Where(r => ReferenceEquals(r.owner, this))) r.dead = true;
            Engine.routines.RemoveAll(r => r.dead);
        }
    }

    public class ScriptableObject : Object { }

    public sealed class Coroutine { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HideInInspector : System.Attribute { }
    public class SerializeField : System.Attribute { }
    public class TextAreaAttribute : System.Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }

    public static class Time
    {
        /// <summary>
        /// Always one sixtieth of a second, where Unity gives the measured length of the last
        /// frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, so each run gives the same numbers until InitState is called, where Unity
        /// seeds itself differently each run.
        /// </summary>
        internal static System.Random rng = new System.Random(0);
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        /// <summary>
        /// The max itself never comes out here, since NextDouble stays below 1, where Unity's float
        /// Range can return it.
        /// </summary>
        public static float Range(float min, float max) => min + (max - min) * (float)rng.NextDouble();
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
        public static void LogError(object message) => System.Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }
}

namespace TMPro { }
namespace UnityEngine.SceneManagement { }
