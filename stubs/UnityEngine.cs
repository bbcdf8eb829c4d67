// Plain stand-in for the Unity engine's scripting API (UnityEngine, with its SceneManagement and
// SocialPlatforms namespaces): only the members that the game's scripts, the start and the tests call.
// Nothing is drawn and no device is used; the player loop that calls the scripts is in Engine.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies the object and its components into the loaded scene.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            foreach (var component in original.components.Skip(1)) // the first is its Transform
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>
        /// A force over one physics step, on a mass of 1.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public class Material : Object
    {
        public Material(string name) => this.name = name;
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collider collider;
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
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is the frame's time scaled by timeScale; time adds up deltaTime.
        /// </summary>
        public static float deltaTime, time, timeScale = 1f, fixedDeltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in");

        /// <summary>
        /// A folder kept between runs; the tests point it at a fresh one.
        /// </summary>
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }
    }

    /// <summary>
    /// Kept in a file in persistentDataPath, one "key=value" a line.
    /// </summary>
    public static class PlayerPrefs
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs");

        static Dictionary<string, int> Read() => File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(FilePath, prefs.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    /// <summary>
    /// The device: a vibration is a printed line.
    /// </summary>
    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("Handheld: vibrated");
    }

    public static class Social
    {
        public static ISocialPlatform Active;
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
    }

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene is loaded once the frame is over; a scene the build doesn't list is an error.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (Engine.scenes.ContainsKey(sceneName))
            {
                Engine.sceneToLoad = sceneName;
            }
            else
            {
                Debug.LogError($"Scene '{sceneName}' is not in the build");
            }
        }
    }
}
