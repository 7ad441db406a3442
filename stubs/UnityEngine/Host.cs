// Stand-in for the Unity engine: the host's side, what the Unity player does and the scripts never
// call: it loads scenes, runs frames, presses buttons and reports contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float repeat;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(GameObject gameObject, float due)> destroys = new List<(GameObject, float)>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<string> down = new HashSet<string>();
        internal static int? pendingScene;
        // Scaled seconds since the scene was loaded: the clock of Invoke and Destroy.
        internal static float clock;

        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly HashSet<(MonoBehaviour, string)> called = new HashSet<(MonoBehaviour, string)>();
        static HashSet<string> pressed = new HashSet<string>();

        public const float FrameSeconds = 0.02f;

        /// <summary>The objects of the scene, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => scene;

        public static bool QuitCalled => Application.quit;

        public static void Register(int buildIndex, Action builder) => builders[buildIndex] = builder;

        /// <summary>Loads the scene of that build index, with time, input and quit reset.</summary>
        public static void Load(int buildIndex)
        {
            Time.timeScale = 1f;
            clock = 0f;
            pressed.Clear();
            axes.Clear();
            Application.quit = false;
            Build(buildIndex);
        }

        /// <summary>A GameObject outside the scene: never found, never updated, only instantiated.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            scene.Remove(prefab);
            return prefab;
        }

        /// <summary>Buttons or keys that are down in the next frame.</summary>
        public static void Press(params string[] names) => pressed.UnionWith(names);

        public static void SetAxis(string name, float value) => axes[name] = value;

        /// <summary>Frames of FrameSeconds for that long.</summary>
        public static void Run(float seconds)
        {
            for (var i = 0; i < MathF.Round(seconds / FrameSeconds); i++)
                Frame(FrameSeconds);
        }

        public static void Frame(float seconds)
        {
            Time.frame = seconds;
            clock += Time.deltaTime;
            (down, pressed) = (pressed, new HashSet<string>());

            // Copies: the scripts instantiate and destroy while they run.
            foreach (var gameObject in scene.ToArray())
                Wake(gameObject);
            foreach (var gameObject in scene.ToArray())
                Send(gameObject, "Start", true);
            foreach (var gameObject in scene.ToArray())
                Send(gameObject, "Update", false);

            foreach (var invocation in invokes.Where(i => i.due <= clock).OrderBy(i => i.due).ToList())
            {
                if (!invokes.Contains(invocation))
                    continue;
                if (invocation.repeat > 0f)
                    invocation.due += invocation.repeat;
                else
                    invokes.Remove(invocation);
                invocation.target.Call(invocation.method);
            }

            foreach (var destroy in destroys.Where(d => d.due <= clock).ToList())
            {
                destroys.Remove(destroy);
                Remove(destroy.gameObject);
            }
            // The invokes of a destroyed object are dropped with it.
            invokes.RemoveAll(i => !scene.Contains(i.target.gameObject));

            if (pendingScene is int buildIndex)
                Build(buildIndex);
            down.Clear();
        }

        /// <summary>OnCollisionEnter on the components of each, with the other as Collision.gameObject.</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            Send(a, "OnCollisionEnter", false, new Collision { gameObject = b });
            Send(b, "OnCollisionEnter", false, new Collision { gameObject = a });
        }

        internal static void Wake(GameObject gameObject) => Send(gameObject, "Awake", true);

        // Each message goes to the active objects only; Awake and Start go once to each behaviour.
        static void Send(GameObject gameObject, string message, bool once, object value = null)
        {
            if (!gameObject.activeInHierarchy)
                return;
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                if ((behaviour.enabled || message != "Update") && (!once || called.Add((behaviour, message))))
                    behaviour.Call(message, value);
        }

        static void Build(int buildIndex)
        {
            pendingScene = null;
            scene.Clear();
            invokes.Clear();
            destroys.Clear();
            called.Clear();
            builders[buildIndex]();
        }

        static void Remove(GameObject gameObject)
        {
            scene.Remove(gameObject);
            foreach (var child in gameObject.transform.children)
                Remove(child.gameObject);
        }
    }
}
