// A plain stand-in for the Unity engine's animation, sound, 2D physics, UI text and scene loading:
// no renderer and no sound device; art and sound are blank placeholders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Holds the parameters the scripts set; a trigger stays set, as no state machine consumes it.
    /// </summary>
    public class Animator : Component
    {
        private readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
    }

    /// <summary>
    /// A named blank placeholder for a sound.
    /// </summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>
    /// No device: Play logs "play " and the clip's name.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume;
        public float pitch;
        public bool loop;
        public void Play() => Debug.Log("play " + clip.name);
    }

    public class Rigidbody2D : Component { }

    public abstract class Collider2D : Component
    {
        public bool isTrigger;
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        /// <summary>
        /// Centred on the world position, sized by the absolute world scale.
        /// </summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(System.Math.Abs(scale.x) * size.x, System.Math.Abs(scale.y) * size.y, 0f));
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>
        /// The nearest active collider on a layer in the mask along the segment of length |distance|
        /// from origin; one that holds the origin, edges included, is hit at distance 0.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D nearest = new RaycastHit2D();
            float nearestAt = float.MaxValue;
            foreach (Collider2D collider in Engine.Components<Collider2D>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                Bounds b = collider.bounds;
                float enter = 0f;
                float exit = System.Math.Abs(distance);
                Clip(origin.x, direction.x, b.center.x, b.size.x, ref enter, ref exit);
                Clip(origin.y, direction.y, b.center.y, b.size.y, ref enter, ref exit);
                if (enter <= exit && enter < nearestAt)
                {
                    nearestAt = enter;
                    nearest.collider = collider;
                }
            }
            return nearest;
        }

        /// <summary>
        /// Narrows the part of the ray, from enter to exit, that lies within the box on one axis.
        /// </summary>
        private static void Clip(float from, float step, float center, float size, ref float enter, ref float exit)
        {
            float min = center - size / 2f;
            float max = center + size / 2f;
            if (step == 0f)
            {
                if (from < min || from > max) exit = -1f;
                return;
            }
            float near = (min - from) / step;
            float far = (max - from) / step;
            enter = System.Math.Max(enter, System.Math.Min(near, far));
            exit = System.Math.Min(exit, System.Math.Max(near, far));
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer { }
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
        /// <summary>
        /// Asks for the scene; the engine's loop loads it at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
