// Stand-in for the Unity engine (4.x API): the world, the frame loop, scene loading, Instantiate and
// Destroy, coroutines, trigger physics and mouse messages, and the small host surface that the Player
// and the tests use (register scenes and prefabs, step frames, set the pointer and keys, list what is
// shown).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Simulates the engine in-process for the Player and the tests. The host registers scene
    /// builders and prefabs, steps frames of exactly 1/60 s with Frame or Wait, sets the pointer
    /// and keys, and reads what is shown through Look. Each frame does its work in this order:
    /// input, queued service answers, Starts, fixed steps with trigger checks, mouse messages,
    /// Update, coroutines, animators, LateUpdate and audio, then due destroys and any pending scene
    /// load. Script messages are found by reflection on name and argument count. The building
    /// counter keeps scene, prefab and clone construction from waking scripts until the whole tree
    /// exists.
    /// </summary>
    public static class Engine
    {
        internal sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal double wakeAt;
            internal Routine waitFor;
            internal bool done;
            internal int steppedFrame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
        static Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int building, frame;
        static double scaledTime, fixedTime, levelTime, fixedRest;
        static bool pointerDown, nguiClick;
        static Collider pressed;
        static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        static readonly List<Action> later = new List<Action>();

        /// <summary>Scene builders by scene name.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>Where Debug.Log, scene loads, open and quit are printed.</summary>
        public static Action<string> Output = Console.WriteLine;
        /// <summary>Exceptions that the game's scripts threw (the engine logs them and goes on).</summary>
        public static readonly List<string> Errors = new List<string>();
        public static bool Quitted;
        public static readonly string[] SortingLayers = { "Default", "Enclos", "DessusEnclos", "Score" };

        // ---- host surface ----

        /// <summary>Makes a prefab: objects built by build() run nothing until instantiated.</summary>
        public static GameObject MakePrefab(Func<GameObject> build)
        {
            building++;
            try
            {
                GameObject go = build();
                go.isPrefab = true;
                return go;
            }
            finally { building--; }
        }

        /// <summary>Loads a scene now: everything not kept goes, the scene is built, then its Awakes run.</summary>
        public static void Load(string scene)
        {
            Application.pendingLevel = null;
            if (!Scenes.ContainsKey(scene))
            {
                Output("Level '" + scene + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            Application.isLoadingLevel = true;
            foreach (GameObject go in objects.ToList())
                if (go.live && !go.Root().kept && go.transform.parent == null) DestroyNow(go);
            Application.loadedLevelName = scene;
            levelTime = 0;
            Time.timeSinceLevelLoad = 0;
            Output("scene " + scene);
            int first = objects.Count;
            building++;
            try { Scenes[scene](); }
            finally { building--; }
            foreach (GameObject go in objects.Skip(first).ToList())
                if (go.live && go.activeInHierarchy) Wake(go, false);
            Application.isLoadingLevel = false;
        }

        /// <summary>Sets the pointer for the next frames: pressed or not, at a screen point.</summary>
        public static void Pointer(bool down, Vector3 screenPoint, bool ngui = false)
        {
            pointerDown = down;
            nguiClick = ngui;
            Input.mousePosition = screenPoint;
        }

        /// <summary>Holds a key during the next frame.</summary>
        public static void Key(KeyCode key) { pendingKeys.Add(key); }

        /// <summary>The screen point of an object: its enabled collider's centre, else its position.</summary>
        public static Vector3 ScreenPoint(GameObject go)
        {
            Collider c = go.GetComponent<Collider>();
            Vector3 world = c && c.enabled ? c.bounds.center : go.transform.position;
            Camera cam = Camera.main;
            return cam ? cam.WorldToScreenPoint(world) : Vector3.zero;
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0 && !Quitted; i--) Frame();
        }

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Frame()
        {
            frame++;
            // Every frame lasts exactly 1/60 s times timeScale, unlike Unity, where frame length
            // follows the real clock. So at timeScale 1 the 0.02 s fixed step runs zero or one
            // times a frame. For example, the accumulator reaches 0.0167 after frame 1 (no step),
            // 0.0333 after frame 2 (one step, 0.0133 left) and 0.0300 after frame 3 (one step,
            // 0.0100 left).
            float dt = Time.timeScale / 60f;
            Time.deltaTime = dt;
            Time.realtimeSinceStartup += 1 / 60f;
            scaledTime += dt;
            levelTime += dt;
            Time.timeSinceLevelLoad = (float)levelTime;

            Input.pointerWasDown = Input.pointerDown;
            Input.pointerDown = pointerDown;
            Input.keysBefore.Clear();
            Input.keysBefore.UnionWith(Input.keys);
            Input.keys.Clear();
            Input.keys.UnionWith(pendingKeys);
            pendingKeys.Clear();

            foreach (Action answer in later.ToList())
            {
                later.Remove(answer);
                answer();
            }
            RunStarts();
            for (fixedRest += dt; fixedRest >= 0.02 - 1e-7; fixedRest -= 0.02)
            {
                fixedTime += 0.02;
                Time.fixedTime = (float)fixedTime;
                Each("FixedUpdate");
                Triggers();
            }
            MouseMessages();
            RunStarts();
            Each("Update");
            Coroutines();
            foreach (Animator a in Live<Animator>().ToList())
                if (a.enabled) a.Update(dt * a.speed);
            Each("LateUpdate");
            foreach (AudioSource s in Live<AudioSource>().ToList()) s.Advance(1 / 60f);

            foreach (var d in destroys.Where(d => d.due <= scaledTime + 1e-9).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.target);
            }
            if (Application.pendingLevel != null) Load(Application.pendingLevel);
        }

        /// <summary>One line per active object that shows something: path, position, sprite, colour, text, animator, sound.</summary>
        public static List<string> Look()
        {
            var lines = new List<string>();
            foreach (GameObject go in objects.Where(g => g.live && g.activeInHierarchy))
            {
                var parts = new List<string>();
                SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
                if (sr && sr.enabled && sr.sprite && Visible(go.layer))
                    parts.Add("sprite " + sr.sprite.name + (sr.color != Color.white ? " color " + sr.color : ""));
                GUIText gt = go.GetComponent<GUIText>();
                if (gt && gt.enabled && gt.text != "")
                    parts.Add("text \"" + gt.text.Replace("\n", "\\n") + "\"" + (gt.color != Color.white ? " color " + gt.color : ""));
                TextMesh tm = go.GetComponent<TextMesh>();
                MeshRenderer mr = go.GetComponent<MeshRenderer>();
                if (tm && tm.text != "" && (!mr || mr.enabled) && Visible(go.layer)) parts.Add("text \"" + tm.text + "\"");
                ParticleSystem ps = go.GetComponent<ParticleSystem>();
                if (ps && (ps.alive > 0 || ps.playing && ps.enableEmission)) parts.Add("particles" + (ps.alive > 0 ? " " + ps.alive : ""));
                foreach (AudioSource s in go.components.OfType<AudioSource>())
                    if (s.playing && AudioListener.volume > 0) parts.Add("plays " + s.clip.name + (s.pitch != 1 ? " pitch " + s.pitch : ""));
                if (parts.Count == 0) continue;
                Animator an = go.GetComponent<Animator>();
                if (an && an.enabled)
                {
                    if (an.state != "") parts.Add("state " + an.state);
                    foreach (var p in an.parameters.Where(p => p.Value is bool b && b)) parts.Add(p.Key);
                    if (an.speed != 1) parts.Add("speed " + an.speed);
                }
                Vector3 pos = go.transform.position;
                lines.Add(string.Format("{0} ({1:0.##}, {2:0.##}) {3}", Path(go), pos.x, pos.y, string.Join(", ", parts)));
            }
            return lines;
        }

        public static string Path(GameObject go)
        {
            return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
        }

        // ---- the engine's own work ----

        static bool Visible(int layer)
        {
            var cams = Live<Camera>().Where(c => c.enabled).ToList();
            return cams.Count == 0 || cams.Any(c => (c.cullingMask & (1 << layer)) != 0);
        }

        internal static IEnumerable<T> Live<T>() where T : Component
        {
            return objects.Where(g => g.live && g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).Where(c => !c.destroyed);
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in Live<MonoBehaviour>().ToList())
            {
                if (mb.started || !mb.enabled || mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
                mb.started = true;
                if (Call(mb, "Start") is IEnumerator e) StartCoroutine(mb, e);
            }
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour mb in Live<MonoBehaviour>().ToList())
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, method);
        }

        static MethodInfo Find(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
            return methods[key] = found;
        }

        /// <summary>Calls a script's method by name, as the engine's messages do; an exception is logged and play goes on.</summary>
        internal static object Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), name, args.Length);
            if (m == null && args.Length > 0) { m = Find(mb.GetType(), name, 0); args = new object[0]; }
            if (m == null) return null;
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e)
            {
                string error = "Exception in " + mb.GetType().Name + "." + name + " on " + mb.gameObject.name + ": " + e.InnerException;
                Errors.Add(error);
                Output(error);
                return null;
            }
        }

        /// <summary>Sends a message to every script on an object.</summary>
        internal static void Send(GameObject go, string name, params object[] args)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed && !go.destroyed) Call(mb, name, args);
        }

        static void Wake(GameObject go, bool recurse)
        {
            foreach (Component c in go.components.ToList()) WakeComponent(c);
            if (recurse)
                foreach (Transform child in go.transform.children.ToList())
                    if (child.gameObject.activeInHierarchy) Wake(child.gameObject, true);
        }

        static void WakeComponent(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (c is AudioSource s && s.enabled && s.playOnAwake) s.Play();
        }

        internal static void Added(Component c)
        {
            if (building == 0 && c.gameObject.live && c.gameObject.activeInHierarchy) WakeComponent(c);
        }

        internal static void Activated(GameObject go)
        {
            if (building == 0 && go.live) Wake(go, true);
        }

        internal static void Deactivated(GameObject go)
        {
            routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
            foreach (AudioSource s in go.GetComponentsInChildren<AudioSource>()) s.playing = false;
        }

        internal static void Destroy(Object o, float t)
        {
            if (o) destroys.Add((o, scaledTime + t));
        }

        static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components) c.destroyed = true;
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (o is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
            routines.RemoveAll(r => r.owner.destroyed);
        }

        /// <summary>Runs an outside service's answer at the start of the next frame.</summary>
        internal static void Later(Action answer) { later.Add(answer); }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine { routine = r };
        }

        static void Step(Routine r)
        {
            r.steppedFrame = frame;
            try
            {
                if (!r.body.MoveNext()) { r.done = true; return; }
            }
            catch (Exception e)
            {
                r.done = true;
                string error = "Exception in coroutine of " + r.owner.GetType().Name + ": " + e;
                Errors.Add(error);
                Output(error);
                return;
            }
            // Only WaitForSeconds and a yielded Coroutine delay a routine. Any other yielded
            // value, WaitForFixedUpdate and WaitForEndOfFrame included, resumes in the next
            // frame's coroutine pass after Update, whereas Unity resumes those after the fixed
            // step or at the end of the frame.
            r.wakeAt = r.body.Current is WaitForSeconds w ? scaledTime + w.seconds - 1e-9 : 0;
            r.waitFor = (r.body.Current as Coroutine)?.routine;
        }

        static void Coroutines()
        {
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r)) continue;
                if (r.done || r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
                if (r.steppedFrame == frame || r.wakeAt > scaledTime || r.waitFor != null && !r.waitFor.done) continue;
                Step(r);
                if (r.done) routines.Remove(r);
            }
        }

        static void Triggers()
        {
            var cols = Physics.Colliders().ToList();
            var bounds = cols.Select(c => c.bounds).ToList();
            var now = new Dictionary<(Collider, Collider), bool>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    // Overlap is tested on the colliders' axis-aligned bounds, not on their shapes
                    // as in Unity, so a rotated or round collider can trigger here where it would
                    // not in Unity.
                    if (!a.isTrigger && !b.isTrigger || !bounds[i].Intersects(bounds[j])) continue;
                    Rigidbody ra = a.rigidbody, rb = b.rigidbody;
                    if (ra == null && rb == null || ra != null && ra == rb || Physics.Ignored(a.gameObject.layer, b.gameObject.layer)) continue;
                    bool stay = touching.Remove((a, b));
                    now[(a, b)] = true;
                    Contact(a, b, stay ? "OnTriggerStay" : "OnTriggerEnter");
                }
            foreach (var pair in touching.Keys)
                if (pair.Item1 && pair.Item2) Contact(pair.Item1, pair.Item2, "OnTriggerExit");
            touching = now;
        }

        static void Contact(Collider a, Collider b, string message)
        {
            foreach (GameObject go in Targets(a)) Send(go, message, b);
            foreach (GameObject go in Targets(b)) Send(go, message, a);
        }

        static IEnumerable<GameObject> Targets(Collider c)
        {
            yield return c.gameObject;
            Rigidbody r = c.rigidbody;
            if (r != null && r.gameObject != c.gameObject) yield return r.gameObject;
        }

        /// <summary>
        /// Only the left button is handled, and only OnMouseDown, OnMouseOver and OnMouseUpAsButton
        /// are sent. Unity also sends OnMouseEnter, OnMouseExit, OnMouseDrag and OnMouseUp, which
        /// scripts never receive here.
        /// </summary>
        static void MouseMessages()
        {
            Camera cam = Camera.main;
            Collider under = null;
            if (cam && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, float.MaxValue, cam.cullingMask & ~(1 << 2)))
                under = hit.collider;
            if (Input.GetMouseButtonDown(0))
            {
                pressed = under;
                if (under && !nguiClick) Send(under.gameObject, "OnMouseDown");
            }
            if (under) Send(under.gameObject, "OnMouseOver");
            if (Input.GetMouseButtonUp(0))
            {
                if (under && under == pressed) Send(under.gameObject, nguiClick ? "OnClick" : "OnMouseUpAsButton");
                pressed = null;
            }
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (!source) return null;
            var map = new Dictionary<Object, Object>();
            building++;
            GameObject clone;
            try
            {
                clone = CloneTree(source, map);
                clone.name = source.name + "(Clone)";
                clone.transform.localPosition = position ?? source.transform.position;
                clone.transform.localRotation = rotation ?? source.transform.rotation;
                foreach (var pair in map.ToList())
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            }
            finally { building--; }
            if (building == 0 && clone.activeInHierarchy) Wake(clone, true);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.SetActive(source.activeSelf);
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType());
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                Vector3 local = childCopy.transform.localPosition;
                Quaternion angle = childCopy.transform.localRotation;
                Vector3 scale = childCopy.transform.localScale;
                childCopy.transform.parent = go.transform;
                childCopy.transform.localPosition = local;
                childCopy.transform.localRotation = angle;
                childCopy.transform.localScale = scale;
            }
            return go;
        }

        /// <summary>
        /// Copies what the engine would serialise: a script's public and [SerializeField] fields, an engine
        /// component's state; references inside the original's hierarchy point at the clone's.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Engine).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (!engine && (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || !Serialisable(f.FieldType))) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        /// <summary>
        /// Custom classes and structs outside UnityEngine are not copied even when marked
        /// Serializable, whereas Unity's Instantiate copies their serialised fields, so such a
        /// field on a clone keeps the value its constructor gave it.
        /// </summary>
        static bool Serialisable(Type t)
        {
            if (t.IsArray) return Serialisable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialisable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || t.IsValueType && t.Namespace == "UnityEngine";
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return o && map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array a)
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            return value;
        }
    }
}
