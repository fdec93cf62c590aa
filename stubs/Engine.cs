// Stand-in for the Unity engine, written for this project from what its scripts call (not Unity's
// code): the frame loop that a host drives, time, keyboard input and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's entry, not Unity API: it plays the engine's part frame by frame.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        internal static int frame;
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        /// <summary>
        /// Runs one frame of 0.02 s with exactly these keys held: pending Starts, FixedUpdate while
        /// time runs, Update, the coroutines whose wait is over, then the frame's destroys.
        /// </summary>
        public static void Frame(params KeyCode[] held)
        {
            frame++;
            Input.before = Input.now;
            Input.now = new HashSet<KeyCode>(held);
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.clock += Time.deltaTime;
            Time.realClock += 0.02f;
            MonoBehaviour[] running = scripts.ToArray();
            foreach (MonoBehaviour script in running)
                if (!script.started && Runs(script)) { script.started = true; Send(script, "Start"); }
            if (Time.timeScale > 0)
                foreach (MonoBehaviour script in running)
                    if (script.started && Runs(script)) Send(script, "FixedUpdate");
            foreach (MonoBehaviour script in running)
                if (script.started && Runs(script)) Send(script, "Update");
            foreach (Routine routine in routines.ToArray())
                if (routines.Contains(routine) && routine.Due()) routine.Step();
            foreach (GameObject obj in doomed)
            {
                obj.transform.parent?.children.Remove(obj.transform);
                Kill(obj);
            }
            doomed.Clear();
            scripts.RemoveAll(script => script.destroyed);
            Prune();
        }

        /// <summary>Forgets every object, routine, key and scene, as a fresh run of the host.</summary>
        public static void Reset()
        {
            objects.Clear();
            scripts.Clear();
            routines.Clear();
            doomed.Clear();
            Input.now.Clear();
            Input.before.Clear();
            Time.timeScale = 1;
            SceneManager.active = new Scene { buildIndex = -1, name = "" };
        }

        static bool Runs(MonoBehaviour script) => script.enabled && script.gameObject.live;

        static void Kill(GameObject obj)
        {
            obj.destroyed = true;
            obj.components.ForEach(component => component.destroyed = true);
            objects.Remove(obj);
            foreach (Transform child in obj.transform.children) Kill(child.gameObject);
        }

        /// <summary>Awake, then OnEnable, for each component, then for the active children.</summary>
        internal static void Activate(GameObject obj)
        {
            foreach (Component component in obj.components.ToArray())
                if (component is MonoBehaviour script && obj.live) Wake(script);
            foreach (Transform child in obj.transform.children.ToArray())
                if (child.gameObject.activeSelf && obj.live) Activate(child.gameObject);
        }

        internal static void Wake(MonoBehaviour script)
        {
            if (!script.awoken) { script.awoken = true; Send(script, "Awake"); }
            if (script.enabled && script.gameObject.live) Send(script, "OnEnable");
        }

        /// <summary>Calls the script's method of that name, private ones included, if it has one.</summary>
        internal static void Send(MonoBehaviour script, string name, object value = null)
        {
            var key = (script.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            object[] arguments = method?.GetParameters().Length == 1 ? new[] { value } : null;
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        /// <summary>Runs to the first yield at once; nothing on an inactive object.</summary>
        internal static void Start(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (owner.gameObject.live && body.MoveNext()) { routine.Hold(); routines.Add(routine); }
        }

        /// <summary>Coroutines stop with a deactivated or destroyed object.</summary>
        internal static void Prune() => routines.RemoveAll(routine => !routine.owner.gameObject.live);
    }

    internal class Routine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        int since;
        double end;

        static double Clock(object wait) => wait is WaitForSecondsRealtime ? Time.realClock : Time.clock;

        internal void Hold()
        {
            since = Engine.frame;
            if (body.Current is WaitForSeconds wait) end = Clock(wait) + wait.seconds;
        }

        /// <summary>Never in the frame it yielded; a wait is over once its clock has reached its end.</summary>
        internal bool Due() => since != Engine.frame && (body.Current is not WaitForSeconds || Clock(body.Current) >= end - 1e-4);

        internal void Step()
        {
            if (body.MoveNext()) Hold();
            else Engine.routines.Remove(this);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Counts unscaled time.</summary>
    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float time) : base(time) { }
    }

    public static class Time
    {
        internal static double clock, realClock;
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Input
    {
        internal static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => now.Contains(key);
        public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !now.Contains(key) && before.Contains(key);

        /// <summary>"Horizontal": +1 for D or RightArrow, -1 for A or LeftArrow.</summary>
        public static float GetAxisRaw(string axisName) => axisName != "Horizontal" ? 0 :
            (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1 : 0);

        /// <summary>"Jump" is Space.</summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && GetKeyDown(KeyCode.Space);
        public static bool GetButtonUp(string buttonName) => buttonName == "Jump" && GetKeyUp(KeyCode.Space);
    }
}
