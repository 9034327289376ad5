// Stand-in for the Unity engine: the player loop. The public members in this file are for the host
// program alone (no script calls them): they build objects and prefabs, load levels and run the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static string levelToLoad;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int frame;
        static double time;

        // Builds the level of that name; the host registers it.
        public static Action<string> buildLevel;
        public static bool quit;
        // True from a level's load until its first frame begins.
        public static bool levelNew;
        public static readonly List<string> drawn = new List<string>();
        public static IEnumerable<GameObject> objects => live;

        public static void UsePlayerPrefsFile(string path) => PlayerPrefs.Load(path);

        // Takes the object and its children out of the scene: a prefab never runs, collides or is found.
        public static GameObject Prefab(GameObject root)
        {
            foreach (var g in Tree(root)) live.Remove(g);
            return root;
        }

        public static void LoadLevel(string name)
        {
            foreach (var g in live) g.destroyed = true;
            live.Clear();
            routines.Clear();
            touching.Clear();
            drawn.Clear();
            levelNew = true;
            buildLevel(name);
        }

        // One frame of 0.02 s with this mouse position, button state and key going down: Start of the
        // behaviours not yet started, trigger messages, Update, coroutines, OnGUI, destroys, level load.
        public static void Frame(Vector3 mouse, bool button, string key = null)
        {
            frame++;
            levelNew = false;
            time = frame * 0.02;
            Input.mousePosition = mouse;
            Input.down = button && !Input.held;
            Input.held = button;
            Input.key = key;
            drawn.Clear();
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            Triggers();
            foreach (var b in Behaviours().Where(b => b.started)) Call(b, "Update");
            foreach (var r in routines.ToArray())
                if (!r.owner.alive || r.frame < frame && time >= r.due - 1e-6 && !Advance(r)) routines.Remove(r);
            foreach (var b in Behaviours().Where(b => b.started))
            {
                GUI.color = Color.white;
                Call(b, "OnGUI");
            }
            foreach (var g in doomed.SelectMany(Tree).ToArray())
            {
                g.destroyed = true;
                live.Remove(g);
            }
            doomed.Clear();
            if (levelToLoad == null) return;
            var level = levelToLoad;
            levelToLoad = null;
            LoadLevel(level);
        }

        internal static IEnumerable<Collider> Colliders() =>
            live.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);

        // Calls the method of that name, with no parameter or one, on every MonoBehaviour of target.
        internal static bool Message(GameObject target, string name, object value)
        {
            var received = false;
            foreach (var b in target.components.OfType<MonoBehaviour>().ToArray())
            {
                var method = Method(b.GetType(), name);
                if (method == null) continue;
                received = true;
                var type = method.GetParameters().Select(p => p.ParameterType).FirstOrDefault();
                Invoke(b, method, type == null ? null
                    : new[] { type.IsPrimitive && value is IConvertible ? Convert.ChangeType(value, type) : value });
            }
            return received;
        }

        // Runs at once up to the first yield.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Advance(routine)) routines.Add(routine);
        }

        static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));

        static MonoBehaviour[] Behaviours() => live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

        static void Call(MonoBehaviour b, string name)
        {
            var method = Method(b.GetType(), name);
            if (method != null) Invoke(b, method, null);
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
                methods[(type, name)] = method = type
                    .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return method;
        }

        // An exception is written to stderr and the frame goes on, as in Unity.
        static void Invoke(MonoBehaviour b, MethodInfo method, object[] args)
        {
            try
            {
                if (method.Invoke(b, args) is IEnumerator body) StartCoroutine(b, body);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(b.GetType().Name + "." + method.Name + ": " + e.InnerException);
            }
        }

        static bool Advance(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(routine.owner.GetType().Name + " coroutine: " + e);
                return false;
            }
            routine.due = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
            routine.frame = frame;
            return true;
        }

        // Enter on the frame two colliders start to overlap, Stay on each frame after, Exit when they part;
        // a pair whose collider is disabled or destroyed is dropped without a message.
        static void Triggers()
        {
            var colliders = Colliders().ToArray();
            var centres = colliders.Select(c => c.transform.position).ToArray();
            var halves = colliders.Select(c => c.half).ToArray();
            var reaches = colliders.Select(c => c.reach).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            var messages = new List<(string, Collider, Collider)>();
            for (var i = 0; i < colliders.Length; i++)
                for (var j = i + 1; j < colliders.Length; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    if (ReferenceEquals(pair.Item1.gameObject, pair.Item2.gameObject)
                        || !Physics.Overlap(centres[i] - centres[j], halves[i] + halves[j], reaches[i] + reaches[j])) continue;
                    now.Add(pair);
                    messages.Add((touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter", pair.Item1, pair.Item2));
                }
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && a.enabled && b.enabled && a.alive && b.alive)
                    messages.Add(("OnTriggerExit", a, b));
            touching = now;
            foreach (var (name, a, b) in messages)
            {
                Message(a.gameObject, name, b);
                Message(b.gameObject, name, a);
            }
        }

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
            public int frame;
        }
    }

    public sealed partial class GameObject
    {
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public sealed partial class Transform
    {
        // Setting it keeps the world position.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var at = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = at;
            }
        }
    }
}
