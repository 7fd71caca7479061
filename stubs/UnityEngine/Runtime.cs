// Stand-in for the Unity engine (not Unity's code): time, input, preferences, randomness, the
// application, logging, attributes, yield instructions and the components that only hold state.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static int touchCount => World.touches.Length;
        public static Touch GetTouch(int index) => World.touches[index];
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>max is excluded; with max not above min, min comes back.</summary>
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
    }

    public static class Application
    {
        /// <summary>
        /// A fixed value in this stub, whatever the build; Unity returns the identifier set in the
        /// player settings.
        /// </summary>
        public static string identifier => "com.example.driving";
        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;

        /// <summary>
        /// Only prints the address on the console; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
        /// <summary>
        /// Does not end the process: World.Quit sends OnApplicationQuit to live behaviours and sets
        /// the flag that Host.HasQuit reads, while a built Unity player closes.
        /// </summary>
        public static void Quit() => World.Quit();
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class Resources
    {
        /// <summary>
        /// An empty body that frees nothing and returns nothing; Unity unloads unreferenced assets
        /// and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }

        /// <summary>Every live object of the type, active or not, in creation order.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object =>
            World.objects.OfType<T>().Concat(World.components.OfType<T>()).ToArray();
    }

    public static class RenderSettings
    {
        public static Color fogColor { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        /// <summary>
        /// Both bodies are empty, so no parameter is stored and no transition follows; Unity's
        /// Animator sets the parameter that drives its state machine.
        /// </summary>
        public void SetBool(string name, bool value) { }
        public void SetTrigger(string name) { }
    }

    public class ParticleSystem : Component
    {
        public Color startColor { get; set; } = Color.white;
    }

    public class AudioClip : Object { }

    /// <summary>Tells on the console what would be heard.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            Debug.Log("Audio: plays " + (clip != null ? clip.name : "nothing"));
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("Audio: stops " + (clip != null ? clip.name : "nothing"));
        }

        /// <summary>
        /// volumeScale is ignored here; Unity scales the shot's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f) =>
            Debug.Log("Audio: one shot " + (oneShot != null ? oneShot.name : "nothing"));
    }

    public class Material : Object
    {
        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; }
        public Color color { get; set; } = Color.white;
    }

    public class MeshRenderer : Component
    {
        Material shared;
        bool ownsMaterial;

        public Material sharedMaterial { get => shared; set { shared = value; ownsMaterial = false; } }

        /// <summary>Reading gives this renderer its own copy of the material, as Unity does.</summary>
        public Material material
        {
            get
            {
                if (!ownsMaterial && shared != null)
                {
                    shared = new Material(shared) { name = shared.name + " (Instance)" };
                    ownsMaterial = true;
                }
                return shared;
            }
            set => sharedMaterial = value;
        }
    }

    public class Camera : Behaviour
    {
        public float aspect { get; set; } = 16f / 9f;
    }

    public class Skybox : Behaviour
    {
        public Material material { get; set; }
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Sprite : Object { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal int index;
        public string name => index >= 0 ? World.scenes[index].name : "";
        public int buildIndex => index;
        public GameObject[] GetRootGameObjects() =>
            World.objects.FindAll(o => o.transform.parent == null && !o.kept).ToArray();
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => World.RequestLoad(World.scenes.FindIndex(s => s.name == sceneName));
        public static void LoadScene(int sceneBuildIndex) => World.RequestLoad(sceneBuildIndex);
        public static Scene GetActiveScene() => new Scene { index = World.activeScene };
    }
}
