// Stand-in for the Unity engine (4.x API): colliders and rigidbodies, renderers and texts, cameras,
// particles, audio and animators, with the state the host reads to show them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody rigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.gameObject.GetComponent<Rigidbody>() is Rigidbody r) return r;
                return null;
            }
        }
        /// <summary>Empty when the collider is off, as the engine's are.</summary>
        public Bounds bounds { get { return enabled && gameObject.activeInHierarchy ? WorldBounds() : new Bounds(); } }
        internal virtual Bounds WorldBounds() { return new Bounds(transform.position, Vector3.zero); }

        /// <summary>The axis-aligned world box of a local box, after the transform's scale and angle.</summary>
        internal Bounds Box(Vector3 localCenter, Vector3 localSize)
        {
            Vector3 s = transform.lossyScale;
            float ex = Math.Abs(localSize.x * s.x) / 2, ey = Math.Abs(localSize.y * s.y) / 2;
            double r = transform.WorldAngle * Math.PI / 180;
            float c = (float)Math.Abs(Math.Cos(r)), n = (float)Math.Abs(Math.Sin(r));
            return new Bounds(transform.TransformPoint(localCenter),
                new Vector3(2 * (c * ex + n * ey), 2 * (n * ex + c * ey), Math.Abs(localSize.z * s.z)));
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
        internal override Bounds WorldBounds() { return Box(center, size); }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public Vector3 center;
        internal override Bounds WorldBounds()
        {
            Vector3 s = transform.lossyScale;
            float d = 2 * radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            return new Bounds(transform.TransformPoint(center), new Vector3(d, d, d));
        }
    }

    public class Rigidbody : Component { }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get { return collider.rigidbody; } }
    }

    public static class Physics
    {
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        public static void IgnoreLayerCollision(int a, int b) { ignored.Add((Math.Min(a, b), Math.Max(a, b))); }
        internal static bool Ignored(int a, int b) { return ignored.Contains((Math.Min(a, b), Math.Max(a, b))); }

        internal static IEnumerable<Collider> Colliders()
        {
            return Engine.Live<Collider>().Where(c => c.enabled);
        }

        public const int DefaultRaycastLayers = ~(1 << 2);
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance = float.MaxValue, int layerMask = DefaultRaycastLayers)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                // Each collider is tested through its axis-aligned bounds box, so a sphere or a
                // rotated box can be hit at its corners; Unity tests the collider's real shape.
                if (c.bounds.IntersectRay(ray, out float d) && d <= distance && d < best)
                {
                    best = d;
                    hit.collider = c;
                }
            }
            return hit.collider != null;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
        public int sortingLayerID
        {
            get { return Array.IndexOf(Engine.SortingLayers, sortingLayerName); }
            set { sortingLayerName = Engine.SortingLayers[value]; }
        }
        public Bounds bounds { get { return new Bounds(transform.position, Size()); } }
        internal virtual Vector3 Size()
        {
            Vector3 s = transform.lossyScale;
            return new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0);
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        internal override Vector3 Size()
        {
            Vector3 s = transform.lossyScale;
            Vector2Size size = sprite == null ? new Vector2Size(0, 0) : sprite.size;
            return new Vector3(Math.Abs(size.w * s.x), Math.Abs(size.h * s.y), 0);
        }
    }

    public class MeshRenderer : Renderer { }

    internal struct Vector2Size
    {
        public float w, h;
        public Vector2Size(float w, float h) { this.w = w; this.h = h; }
    }

    /// <summary>A sprite is a name and a size in world units (the host makes them).</summary>
    public class Sprite : Object
    {
        internal Vector2Size size;
        public Sprite(string name, float width = 1, float height = 1) { this.name = name; size = new Vector2Size(width, height); }
    }

    public class Texture2D : Object { }

    public class GUIStyle { }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public bool playing;
        [NonSerialized] internal readonly List<(float time, int count)> bursts = new List<(float, int)>();
        public void Emit(int count) { bursts.Add((Time.realtimeSinceStartup, count)); }
        public void Play() { playing = true; }
        /// <summary>Particles live one second.</summary>
        internal int alive { get { return bursts.Where(b => Time.realtimeSinceStartup - b.time < 1).Sum(b => b.count); } }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int cullingMask = -1;
        public Rect rect = new Rect(0, 0, 1, 1);

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                return Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
            }
        }

        public int pixelWidth { get { return (int)(rect.width * Screen.width); } }
        public int pixelHeight { get { return (int)(rect.height * Screen.height); } }
        float HalfWidth { get { return orthographicSize * pixelWidth / pixelHeight; } }

        /// <summary>
        /// This stub always maps as an orthographic camera centred on the transform; Unity's
        /// conversion also handles perspective cameras and camera rotation.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float u = (p.x - rect.x * Screen.width) / pixelWidth * 2 - 1, v = (p.y - rect.y * Screen.height) / pixelHeight * 2 - 1;
            return new Vector3(c.x + u * HalfWidth, c.y + v * orthographicSize, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            float u = (w.x - c.x) / HalfWidth, v = (w.y - c.y) / orthographicSize;
            return new Vector3(rect.x * Screen.width + (u + 1) / 2 * pixelWidth, rect.y * Screen.height + (v + 1) / 2 * pixelHeight, w.z - c.z);
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
        }
    }

    /// <summary>A clip is a name and a length in seconds (the host makes them).</summary>
    public class AudioClip : Object
    {
        internal float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1;
        public bool playOnAwake = true;
        [NonSerialized] internal bool playing;
        [NonSerialized] internal float time;

        public bool isPlaying { get { return playing; } }
        public void Play()
        {
            if (!enabled || !gameObject.activeInHierarchy) return;
            playing = clip != null;
            time = 0;
        }
        public void Stop() { playing = false; }

        internal override void OnEnabledChanged(bool value)
        {
            if (value && playOnAwake) Play();
            if (!value) playing = false;
        }

        /// <summary>Plays on in real time, at its pitch; a clip stops at its end unless looping.</summary>
        internal void Advance(float dt)
        {
            if (!playing) return;
            time += dt * pitch;
            if (time < clip.length) return;
            if (loop) time %= clip.length;
            else playing = false;
        }
    }

    /// <summary>An animation clip as the host makes it: a length, events (time, method name), looping or not.</summary>
    public class AnimationClip
    {
        public float length;
        public bool loop;
        public readonly List<(float time, string method)> events = new List<(float, string)>();
        public AnimationClip(float length, bool loop, params (float, string)[] events)
        {
            this.length = length;
            this.loop = loop;
            this.events.AddRange(events);
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public AnimationClip clip;
        [NonSerialized] internal float time;
        [NonSerialized] internal string state = "";
        [NonSerialized] internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        /// <summary>
        /// Here a trigger sets the state name at once, where Unity sets a trigger parameter that
        /// the controller's transitions consume.
        /// </summary>
        public void SetTrigger(string name) { state = name; }
        /// <summary>
        /// The layer argument is ignored, unlike Unity, which returns the state of the given layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = state }; }
        public void Rebind()
        {
            parameters.Clear();
            state = "";
            time = 0;
        }

        /// <summary>Advances the clip by dt and calls each event that it passes on this object.</summary>
        public void Update(float dt)
        {
            if (clip == null || dt <= 0) return;
            float from = time;
            time += dt;
            foreach (var e in clip.events)
                if (e.time >= from && e.time < time || clip.loop && e.time < time - clip.length)
                    Engine.Send(gameObject, e.method);
            if (time >= clip.length)
            {
                if (clip.loop) time %= clip.length;
                else time = clip.length + 1e-3f;
            }
        }
    }
}
