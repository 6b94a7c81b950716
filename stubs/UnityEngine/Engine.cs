// Stand-in for the Unity engine: time, keyboard, log, coroutines and the host's frame loop with its 2D overlap test.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Always 1/60 s here, unlike Unity, where deltaTime is the time the last frame took.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// Here this only sets a flag that the host loop reads; in Unity it shuts the player down.
        /// </summary>
        public static void Quit() => Host.QuitRequested = true;
    }

    /// <summary>
    /// Only these keys exist here, unlike Unity's KeyCode, which lists every key, with other
    /// numeric values.
    /// </summary>
    public enum KeyCode { A, D, F, G, Q, S, W, Space, End, RightControl, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.held.ContainsKey(key);
        public static bool GetKeyDown(KeyCode key) => Host.held.TryGetValue(key, out int frame) && frame == Host.Frame;
    }

    public class WaitForEndOfFrame { }

    public class WaitForFixedUpdate { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>No time scale here, so real time runs with game time.</summary>
    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float seconds) : base(seconds) { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Host.Coroutine> coroutines = new List<Host.Coroutine>();

        /// <summary>Runs the named method at once up to its first yield; a method that returns null starts nothing.</summary>
        public void StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A name with no such method makes this throw here, unlike Unity, which logs an error;
            // and nothing is returned, where Unity returns a Coroutine.
            if (method.Invoke(this, null) is IEnumerator routine)
            {
                var coroutine = new Host.Coroutine { owner = this, routine = routine };
                coroutines.Add(coroutine);
                Host.Resume(coroutine);
            }
        }

        public void StopAllCoroutines() => coroutines.Clear();

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            copy.coroutines = new List<Host.Coroutine>();
            return copy;
        }
    }

    /// <summary>
    /// The host's side: builds scenes, holds keys and steps frames of 1/60 s. Each frame runs Start, one
    /// physics step, Update, the due coroutines, the due destroys and scene load, then the end of frame.
    /// </summary>
    public static class Host
    {
        internal class Coroutine
        {
            internal MonoBehaviour owner;
            internal IEnumerator routine;
            internal object wait;
            internal int frame;
            internal double due;
        }

        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
        internal static int? sceneToLoad;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<GameObject, double> pendingDestroys = new Dictionary<GameObject, double>();
        static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static double time;

        public static int Frame { get; private set; }
        public static bool QuitRequested { get; internal set; }
        /// <summary>Exceptions thrown by the scripts, as written to standard error.</summary>
        public static readonly List<string> Errors = new List<string>();

        public static void Register(int sceneBuildIndex, Action build) => scenes[sceneBuildIndex] = build;

        /// <summary>Starts afresh: no keys held, no errors, frame 0, and scene n built.</summary>
        public static void Start(int sceneBuildIndex)
        {
            held.Clear();
            Errors.Clear();
            QuitRequested = false;
            Frame = 0;
            time = 0;
            Load(sceneBuildIndex);
        }

        static void Load(int sceneBuildIndex)
        {
            foreach (Transform root in roots.ToList()) Remove(root.gameObject);
            pendingDestroys.Clear();
            contacts.Clear();
            sceneToLoad = null;
            scenes[sceneBuildIndex]();
        }

        /// <summary>Takes an object out of the scene to serve as a prefab.</summary>
        public static void MakePrefab(GameObject gameObject) => roots.Remove(gameObject.transform);

        public static void Press(KeyCode key) => held.TryAdd(key, Frame + 1);
        public static void Release(KeyCode key) => held.Remove(key);

        /// <summary>Every object in the scene, parents before their children.</summary>
        public static IEnumerable<GameObject> All() => roots.ToList().SelectMany(root => Tree(root.gameObject));

        static IEnumerable<GameObject> Tree(GameObject gameObject) =>
            new[] { gameObject }.Concat(gameObject.transform.children.ToList().SelectMany(child => Tree(child.gameObject)));

        internal static IEnumerable<MonoBehaviour> Scripts(GameObject gameObject) =>
            Tree(gameObject).SelectMany(o => o.components.OfType<MonoBehaviour>());

        /// <summary>
        /// Only Start and Update are called here, once each frame with a single physics step; Unity
        /// also calls Awake, OnEnable, FixedUpdate, LateUpdate and OnDestroy and may run several
        /// physics steps in one frame.
        /// </summary>
        public static void Step()
        {
            Frame++;
            foreach (MonoBehaviour script in ActiveScripts().ToList())
            {
                if (!script.started && Live(script))
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            Physics();
            ResumeWaiting(c => c.wait is WaitForFixedUpdate);
            foreach (MonoBehaviour script in ActiveScripts().ToList())
            {
                if (script.started && Live(script)) Call(script, "Update");
            }
            ResumeWaiting(c => c.wait is WaitForSeconds w ? time + 1e-6 >= c.due : c.wait is null && c.frame < Frame);
            foreach (var pending in pendingDestroys.Where(p => time + 1e-6 >= p.Value).ToList()) Remove(pending.Key);
            if (sceneToLoad is int scene) Load(scene);
            ResumeWaiting(c => c.wait is WaitForEndOfFrame);
            time += Time.deltaTime;
        }

        static IEnumerable<MonoBehaviour> ActiveScripts() =>
            All().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());

        static bool Live(MonoBehaviour script) => script.enabled && script.gameObject.activeInHierarchy;

        static void ResumeWaiting(Func<Coroutine, bool> due)
        {
            var waiting = ActiveScripts().SelectMany(s => s.coroutines).Where(due).ToList();
            foreach (Coroutine coroutine in waiting)
            {
                if (coroutine.owner.coroutines.Contains(coroutine) && coroutine.owner.gameObject.activeInHierarchy) Resume(coroutine);
            }
        }

        internal static void Resume(Coroutine coroutine)
        {
            MonoBehaviour owner = coroutine.owner;
            try
            {
                if (coroutine.routine.MoveNext())
                {
                    coroutine.wait = coroutine.routine.Current;
                    coroutine.frame = Frame;
                    if (coroutine.wait is WaitForSeconds wait) coroutine.due = time + wait.seconds;
                    return;
                }
            }
            catch (Exception e)
            {
                Report(owner, e);
            }
            owner.coroutines.Remove(coroutine);
        }

        static void Call(MonoBehaviour script, string method, object argument = null)
        {
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info is null || info.GetParameters().Length != (argument is null ? 0 : 1)) return;
            try
            {
                info.Invoke(script, argument is null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Report(script, e.InnerException);
            }
        }

        static void Report(MonoBehaviour script, Exception e)
        {
            string message = $"{script.GetType().Name} on {script.name}: {e.GetType().Name}: {e.Message}";
            Errors.Add(message);
            Console.Error.WriteLine(message);
        }

        internal static void DestroyLater(GameObject gameObject, float t)
        {
            double due = time + t;
            if (!pendingDestroys.TryGetValue(gameObject, out double earlier) || due < earlier) pendingDestroys[gameObject] = due;
        }

        internal static void Remove(GameObject gameObject)
        {
            if (gameObject.Gone) return;
            Transform parent = gameObject.transform.parent;
            (parent is null ? roots : parent.children).Remove(gameObject.transform);
            foreach (GameObject o in Tree(gameObject).ToList())
            {
                o.destroyed = true;
                pendingDestroys.Remove(o);
                foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>()) script.StopAllCoroutines();
            }
        }

        /// <summary>A copy of an object with its children, the root named "NAME(Clone)", under the given parent.</summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = CopyTree(original, parent);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name, (Transform)original.transform.Copy())
            {
                tag = original.tag,
                layer = original.layer,
                activeSelf = original.activeSelf,
            };
            foreach (Component component in original.components.Skip(1)) copy.Attach(component.Copy());
            copy.transform.parentTransform = parent;
            (parent is null ? roots : parent.children).Add(copy.transform);
            foreach (Transform child in original.transform.children) CopyTree(child.gameObject, copy.transform);
            return copy;
        }

        static bool Live(Collider2D collider) => !collider.Gone && collider.enabled && collider.gameObject.activeInHierarchy;

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position + a.offset, pb = b.transform.position + b.offset;
            // The box ignores its object's scale and rotation, unlike Unity's box colliders, which
            // scale and turn with their transform.
            return Math.Abs(pa.x - pb.x) <= (a.size.x + b.size.x) / 2 && Math.Abs(pa.y - pb.y) <= (a.size.y + b.size.y) / 2;
        }

        /// <summary>
        /// One physics step: ended contacts get Exit, then each overlapping pair gets Enter or Stay, pair by
        /// pair in scene order, so what a message switches on or off counts for the pairs after it.
        /// </summary>
        static void Physics()
        {
            foreach (var pair in contacts.ToList())
            {
                if (Live(pair.Item1) && Live(pair.Item2) && Overlap(pair.Item1, pair.Item2)) continue;
                contacts.Remove(pair);
                Message(pair.Item1, pair.Item2, "Exit");
            }
            List<Collider2D> colliders = All().SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Any two live boxes get messages here, even with no Rigidbody2D on either,
                    // and nothing is pushed apart; Unity sends contact messages only when a body
                    // is involved and separates solid colliders.
                    if (a.gameObject == b.gameObject || !Live(a) || !Live(b) || !Overlap(a, b)) continue;
                    var pair = contacts.Contains((b, a)) ? (b, a) : (a, b);
                    Message(pair.Item1, pair.Item2, contacts.Add(pair) ? "Enter" : "Stay");
                }
            }
        }

        static void Message(Collider2D a, Collider2D b, string kind)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                if (self.Gone || !self.gameObject.activeInHierarchy) continue;
                foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (trigger) Call(script, "OnTrigger" + kind + "2D", other);
                    else Call(script, "OnCollision" + kind + "2D", new Collision2D { gameObject = other.gameObject });
                }
            }
        }
    }
}
