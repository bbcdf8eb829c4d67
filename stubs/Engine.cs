// Plain stand-in for what the Unity engine does by itself: the build's list of scenes, the loaded
// scene's objects, the player loop that calls the scripts, physics steps and the contacts that physics
// would find. The start and the tests drive it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// The build's scenes: each name with the code that builds it.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>
        /// The loaded scene's objects; prefabs are not among them.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        internal static string sceneToLoad;
        static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        static float physicsTime;

        public static void Load(string sceneName)
        {
            objects.Clear();
            destroys.Clear();
            sceneToLoad = null;
            scenes[sceneName]();
        }

        /// <summary>
        /// Start, FixedUpdate once a physics step, Update; then due destroys and a requested scene load.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            foreach (var behaviour in Behaviours().Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            for (physicsTime += Time.deltaTime; Time.timeScale > 0 && physicsTime >= Time.fixedDeltaTime; physicsTime -= Time.fixedDeltaTime)
            {
                Behaviours().ForEach(behaviour => Send(behaviour, "FixedUpdate"));
                foreach (var body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Rigidbody>()))
                {
                    body.transform.position += body.velocity * Time.fixedDeltaTime;
                }
            }
            Behaviours().ForEach(behaviour => Send(behaviour, "Update"));
            Time.time += Time.deltaTime;
            foreach (var due in destroys.Where(d => d.time <= Time.time).ToList())
            {
                destroys.Remove(due);
                objects.Remove(due.obj as GameObject);
            }
            if (sceneToLoad != null)
            {
                Load(sceneToLoad);
            }
        }

        internal static void Destroy(Object obj, float t) => destroys.Add((obj, Time.time + t));

        public static void Collide(GameObject a, GameObject b)
        {
            SendAll(a, "OnCollisionEnter", new Collision { collider = b.GetComponent<Collider>() });
            SendAll(b, "OnCollisionEnter", new Collision { collider = a.GetComponent<Collider>() });
        }

        public static void Trigger(GameObject a, GameObject b)
        {
            SendAll(a, "OnTriggerEnter", b.GetComponent<Collider>());
            SendAll(b, "OnTriggerEnter", a.GetComponent<Collider>());
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        static void SendAll(GameObject target, string message, object argument)
        {
            foreach (var behaviour in target.GetComponents<MonoBehaviour>())
            {
                Send(behaviour, message, argument);
            }
        }

        /// <summary>
        /// Calls the message's method where the behaviour has one and its object is active; what the
        /// script throws is logged, as Unity does.
        /// </summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || !behaviour.gameObject.activeInHierarchy)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}
