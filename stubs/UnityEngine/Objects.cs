// A plain stand-in for the Unity engine's objects, components and behaviours: no renderer, no
// device; only the members that the scripts and the example call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal bool kept;
        internal virtual bool Dead => destroyed;

        /// <summary>
        /// As in the engine, a destroyed Object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b) => a is null || a.Dead ? b is null || b.Dead : (object)a == b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => this == other as Object;
        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object => Engine.Components<T>().FirstOrDefault();

        /// <summary>
        /// Removes the object t seconds of game time later, at the end of that frame.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.Destroys.Add((obj, Time.time + t));

        public static void DontDestroyOnLoad(Object target) => target.kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal override bool Dead => destroyed || gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    /// <summary>
    /// Position and scale with no rotation: the world position is the parent's world position
    /// plus the parent's world scale times localPosition.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        private Transform parentTransform;

        internal Vector3 lossyScale => parentTransform is null ? localScale : Scale(parentTransform.lossyScale, localScale);

        private static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        public Vector3 position
        {
            get
            {
                if (parentTransform is null) return localPosition;
                Vector3 origin = parentTransform.position;
                Vector3 offset = Scale(parentTransform.lossyScale, localPosition);
                return new Vector3(origin.x + offset.x, origin.y + offset.y, origin.z + offset.z);
            }
            set
            {
                if (parentTransform is null) { localPosition = value; return; }
                Vector3 origin = parentTransform.position;
                Vector3 scale = parentTransform.lossyScale;
                localPosition = new Vector3((value.x - origin.x) / scale.x, (value.y - origin.y) / scale.y, (value.z - origin.z) / scale.z);
            }
        }

        /// <summary>
        /// Setting the parent keeps the world position, as the engine does.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform = value;
                position = world;
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Calls the named method, private ones too, after that much game time unless the object
        /// is destroyed by then.
        /// </summary>
        public void Invoke(string methodName, float time) => Engine.Invokes.Add((this, methodName, Time.time + time));

        internal void Send(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}
