// A plain stand-in for the Unity engine's own loop, the least that the example needs: scenes built
// by registered builders, and frames run with the keys held in them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string Scene { get; private set; }
        internal static readonly List<(MonoBehaviour target, string method, float time)> Invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(Object target, float time)> Destroys = new List<(Object, float)>();
        internal static string sceneToLoad;
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Destroys every object, kept ones too, sets the time to 0 and builds the named scene.
        /// </summary>
        public static void Start(string scene)
        {
            Objects.ForEach(o => o.destroyed = true);
            Objects.Clear();
            Invokes.Clear();
            Destroys.Clear();
            touching.Clear();
            Input.held.Clear();
            sceneToLoad = null;
            Time.time = 0f;
            Load(scene);
        }

        private static void Load(string scene)
        {
            Scene = scene;
            Scenes[scene]();
        }

        /// <summary>
        /// One frame: keys, Awake, Start, Update, trigger entries, then the clock, due Invokes, due
        /// Destroys and an asked-for scene load.
        /// </summary>
        public static void Frame(params KeyCode[] keys)
        {
            Input.last = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Send("Update");
            }
            Triggers();

            Time.time += Time.deltaTime;
            foreach (var invoke in Invokes.Where(i => i.time <= Time.time).ToList())
            {
                Invokes.Remove(invoke);
                if (!invoke.target.Dead) invoke.target.Send(invoke.method);
            }
            foreach (var destroy in Destroys.Where(d => d.time <= Time.time).ToList())
            {
                Destroys.Remove(destroy);
                Kill(destroy.target);
            }
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                Objects.Where(o => !o.kept).ToList().ForEach(Kill);
                Load(scene);
            }
        }

        private static void Kill(Object target)
        {
            target.destroyed = true;
            Objects.Remove(target as GameObject);
        }

        /// <summary>
        /// The components of type T on active objects, in creation order.
        /// </summary>
        internal static List<T> Components<T>() => Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();

        private static List<MonoBehaviour> Behaviours() => Components<MonoBehaviour>();

        /// <summary>
        /// Each pair of colliders, at least one a trigger, that overlaps now and did not last frame
        /// tells both objects' behaviours of the other.
        /// </summary>
        private static void Triggers()
        {
            List<Collider2D> colliders = Components<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && Overlap(a.bounds, b.bounds)) now.Add((a, b));
                }
            }
            foreach ((Collider2D a, Collider2D b) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => m.Send("OnTriggerEnter2D", b));
                b.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => m.Send("OnTriggerEnter2D", a));
            }
            touching = now;
        }

        private static bool Overlap(Bounds a, Bounds b) =>
            Math.Abs(a.center.x - b.center.x) * 2f < a.size.x + b.size.x && Math.Abs(a.center.y - b.center.y) * 2f < a.size.y + b.size.y;
    }
}
