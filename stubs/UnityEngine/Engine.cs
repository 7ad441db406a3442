// Stand-in for the Unity engine: the engine services that the game's scripts call. Sounds,
// animator triggers and log lines are printed; nothing is rendered and no physics is simulated.
using System;

namespace UnityEngine
{
    /// <summary>No simulation: an impulse changes the velocity (mass 1); contacts come from the host.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;

        public void AddRelativeForce(float x, float y, float z, ForceMode mode) =>
            AddForce(transform.rotation * new Vector3(x, y, z), mode);
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Animator : Component
    {
        public void SetTrigger(string name) => Console.WriteLine($"[animator] {gameObject.name}: {name}");
    }

    /// <summary>A blank placeholder with a name.</summary>
    public class AudioClip : Object
    {
    }

    /// <summary>Stands for the speakers: prints what is played or stopped.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine($"[sound] {gameObject.name} plays {clip?.name} at volume {volume}");
        }

        public void Stop()
        {
            if (isPlaying)
                Console.WriteLine($"[sound] {gameObject.name} stops {clip?.name}");
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale) =>
            Console.WriteLine($"[sound] {gameObject.name} plays {clip.name} once at volume {volume * volumeScale}");
    }

    public static class Input
    {
        /// <summary>True in the one frame in which the host pressed that button.</summary>
        public static bool GetButtonDown(string buttonName) => Host.down.Contains(buttonName);

        public static bool GetKeyDown(KeyCode key) => Host.down.Contains(key.ToString());

        public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out var value) ? value : 0f;

        public static string[] GetJoystickNames() => Array.Empty<string>();
    }

    public static class Time
    {
        internal static float frame;

        public static float timeScale = 1f;

        public static float deltaTime => frame * timeScale;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float value => (float)random.NextDouble();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + value * (maxInclusive - minInclusive);
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine($"[log] {message}");
    }

    public static class Application
    {
        internal static bool quit;

        public static void Quit() => quit = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the current frame the scene of that build index is built anew.</summary>
        public static void LoadScene(int sceneBuildIndex) => Host.pendingScene = sceneBuildIndex;
    }
}
