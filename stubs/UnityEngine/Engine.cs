// Stand-in for the Unity engine's player loop: scenes, the life-cycle messages (Awake, OnEnable,
// Start, Update, LateUpdate, FixedUpdate, OnDisable, OnApplicationFocus), coroutines, Invoke,
// destruction at the end of the frame, mouse messages, trigger contacts and a frame loop in
// simulated time. The host program (example/) drives it: it registers the scenes, sets the input
// and runs frames. Not part of Unity's API; nothing in the game's scripts calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class PendingInvoke
        {
            public MonoBehaviour owner;
            public string methodName;
            public double at;
            public float repeat;
        }

        /// <summary>Where Debug.Log and the sound, ad and device logs go.</summary>
        public static TextWriter Out = Console.Out;
        /// <summary>Simulated seconds a frame lasts (before Time.timeScale).</summary>
        public static float FrameTime = 1f / 30f;
        /// <summary>The file PlayerPrefs reads and saves.</summary>
        public static string PlayerPrefsPath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        /// <summary>The WAV file the microphone hears; null is silence.</summary>
        public static string MicrophoneFile;
        /// <summary>Exceptions the scripts threw and the engine logged, as Unity does.</summary>
        public static int Exceptions;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly HashSet<(Component, Component)> contacts = new HashSet<(Component, Component)>();

        internal static double now;
        internal static int frame;
        static double fixedTime;
        static int building;
        static int? sceneToLoad;
        static AsyncOperation loading;
        internal static int loadedLevel = -1;
        static bool focusSent;

        internal static bool mouseHeld, mouseDown, mouseUp;
        static bool mouseWasHeld;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysWereHeld = new HashSet<KeyCode>();
        static GameObject mouseTarget;

        public static GameObject PointerTarget;
        public static bool QuitRequested;

        public static void RegisterScene(int index, Action build) { scenes[index] = build; }

        /// <summary>An asset Resources.Load finds by name (a controller, a material).</summary>
        public static void RegisterAsset(string name, Object asset)
        {
            asset.name = name;
            assets[name] = asset;
        }

        /// <summary>Turns a built object into a prefab: out of the scene, only copied by Instantiate.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.isAsset = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
            return go;
        }

        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        /// <summary>The scene object with this name, an active one first.</summary>
        public static GameObject FindAny(string name)
        {
            GameObject found = GameObject.Find(name);
            if (found != null) return found;
            foreach (GameObject go in objects)
                if (go.name == name && !go.destroyed) return go;
            return null;
        }

        /// <summary>Everything back to a new process, but the registered scenes and assets.</summary>
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroy.Clear();
            contacts.Clear();
            assets.Clear();
            scenes.Clear();
            now = 0;
            frame = 0;
            fixedTime = 0;
            building = 0;
            sceneToLoad = null;
            loading = null;
            loadedLevel = -1;
            focusSent = false;
            mouseHeld = mouseDown = mouseUp = mouseWasHeld = false;
            keys.Clear();
            keysDown.Clear();
            keysWereHeld.Clear();
            mouseTarget = null;
            PointerTarget = null;
            QuitRequested = false;
            Exceptions = 0;
            MicrophoneFile = null;
            Time.timeScale = 1;
            Input.mousePosition = Vector3.zero;
            PlayerPrefs.Unload();
            Random.InitState(0);
            Microphone.recording = null;
        }

        /// <summary>
        /// The load runs at once: the old scene is torn down and the new one built before this call
        /// returns. Unity's SceneManager.LoadScene does not load immediately; the scene loads in
        /// the next frame.
        /// </summary>
        public static void LoadScene(int index)
        {
            sceneToLoad = index;
            DoPendingLoad();
        }

        internal static AsyncOperation LoadSceneAsync(int index)
        {
            sceneToLoad = index;
            loading = new AsyncOperation();
            return loading;
        }

        static void DoPendingLoad()
        {
            if (sceneToLoad == null) return;
            int index = sceneToLoad.Value;
            sceneToLoad = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            contacts.Clear();
            loadedLevel = index;
            building++;
            scenes[index]();
            building--;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) RefreshActive(go);
            if (loading != null) loading.isDone = true;
            loading = null;
        }

        // ---- life cycle ----

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (building == 0) go.wasActive = go.activeInHierarchy;
        }

        internal static void ComponentAdded(Component c)
        {
            Behaviour b = c as Behaviour;
            if (building > 0 || b == null || !c.gameObject.activeInHierarchy) return;
            Awaken(b);
            RefreshLive(b);
        }

        static void Awaken(Behaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Send(b, "Awake");
        }

        internal static void RefreshActive(GameObject go)
        {
            if (building > 0) return;
            bool active = go.activeInHierarchy;
            if (active != go.wasActive)
            {
                go.wasActive = active;
                foreach (Component c in go.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b == null) continue;
                    if (active && go.activeInHierarchy) Awaken(b);
                    RefreshLive(b);
                }
                if (!active)
                    foreach (Coroutine co in coroutines)
                        if (co.owner.gameObject == go) co.done = true;
            }
            foreach (Transform child in go.transform.children.ToArray())
                RefreshActive(child.gameObject);
        }

        internal static void RefreshLive(Behaviour b)
        {
            if (building > 0) return;
            bool live = b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
            if (live == b.live) return;
            if (live) Awaken(b);
            b.live = live;
            Send(b, live ? "OnEnable" : "OnDisable");
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            string key = type.FullName + "." + name + "/" + parameters;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters)
                    {
                        found = m;
                        break;
                    }
            methods[key] = found;
            return found;
        }

        internal static object Call(MonoBehaviour target, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(target, args);
                if (result is IEnumerator routine && m.ReturnType == typeof(IEnumerator) && m.Name != "GetEnumerator")
                    StartCoroutine(target, routine, null);
                return result;
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
                return null;
            }
        }

        internal static void LogException(Exception e)
        {
            Exceptions++;
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        static void Send(Behaviour b, string message, params object[] args)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null) return;
            MethodInfo m = FindMethod(mb.GetType(), message, args.Length);
            if (m != null) Call(mb, m, args.Length == 0 ? null : args);
        }

        /// <summary>A message to every script on the object, as mouse and trigger messages go.</summary>
        internal static void Broadcast(GameObject go, string message, params object[] args)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Send(mb, message, args);
        }

        static List<MonoBehaviour> LiveScripts()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb && mb.live) live.Add(mb);
            return live;
        }

        // Update, LateUpdate and FixedUpdate wait for Start; the other messages do not.
        static void SendToAll(string message, params object[] args)
        {
            bool afterStart = message.EndsWith("Update");
            foreach (MonoBehaviour mb in LiveScripts())
                if (mb.live && (mb.started || !afterStart)) Send(mb, message, args);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, root = routine, methodName = methodName };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    LogException(e);
                    co.done = true;
                    return;
                }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                object wait = top.Current;
                if (wait is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.wait = wait;
                co.yieldFrame = frame;
                if (wait is WaitForSeconds w) co.resumeAt = now + w.seconds;
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            if (co.wait is WaitForFixedUpdate) return false;
            if (frame <= co.yieldFrame) return false;
            if (co.wait is WaitForSeconds) return now >= co.resumeAt - 1e-9;
            if (co.wait is AsyncOperation op) return op.isDone;
            if (co.wait is Coroutine inner) return inner.done;
            return true;
        }

        static void ResumeCoroutines(bool fixedUpdate)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    co.done = true;
                    continue;
                }
                if (fixedUpdate ? co.wait is WaitForFixedUpdate : Ready(co)) Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void RunInvokes()
        {
            foreach (PendingInvoke inv in invokes.ToArray())
            {
                if (now < inv.at - 1e-9 || !invokes.Contains(inv)) continue;
                if (inv.repeat > 0) inv.at += inv.repeat;
                else invokes.Remove(inv);
                if (inv.owner.destroyed) continue;
                MethodInfo m = FindMethod(inv.owner.GetType(), inv.methodName, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.methodName + " couldn't be called.");
                else Call(inv.owner, m, null);
            }
        }

        // ---- frames ----

        public static void Run(float seconds)
        {
            int frames = Mathf.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames && !QuitRequested; i++) Step();
        }

        public static void Step()
        {
            frame++;
            float dt = FrameTime * Time.timeScale;
            now += dt;
            Time.deltaTime = dt;
            while (fixedTime + Time.fixedDeltaTime <= now + 1e-9)
            {
                fixedTime += Time.fixedDeltaTime;
                FixedStep();
            }

            mouseDown = mouseHeld && !mouseWasHeld;
            mouseUp = !mouseHeld && mouseWasHeld;
            mouseWasHeld = mouseHeld;
            keysDown.Clear();
            foreach (KeyCode key in keys)
                if (!keysWereHeld.Contains(key)) keysDown.Add(key);
            keysWereHeld.Clear();
            keysWereHeld.UnionWith(keys);
            MouseMessages();

            foreach (MonoBehaviour mb in LiveScripts())
                if (mb.live && !mb.started)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            if (!focusSent)
            {
                focusSent = true;
                SendToAll("OnApplicationFocus", true);
            }
            SendToAll("Update");
            ResumeCoroutines(false);
            RunInvokes();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components)
                    if (c is Animator a && go.activeInHierarchy) a.Tick(dt);
            SendToAll("LateUpdate");
            DestroyPending();
            DoPendingLoad();
        }

        static void FixedStep()
        {
            SendToAll("FixedUpdate");
            foreach (GameObject go in objects.ToArray())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body != null && go.activeInHierarchy) body.Integrate(Time.fixedDeltaTime);
            }
            DetectContacts();
            ResumeCoroutines(true);
        }

        /// <summary>
        /// The target is whatever the host put in PointerTarget, not the result of a raycast from
        /// the pointer. Only OnMouseDown, OnMouseDrag and OnMouseUp are sent, while Unity also
        /// sends OnMouseEnter, OnMouseOver, OnMouseExit and OnMouseUpAsButton.
        /// </summary>
        static void MouseMessages()
        {
            if (mouseDown)
            {
                mouseTarget = Hittable(PointerTarget) ? PointerTarget : null;
                if (mouseTarget != null) Broadcast(mouseTarget, "OnMouseDown");
            }
            else if (mouseHeld && mouseTarget != null && !mouseTarget.destroyed)
            {
                Broadcast(mouseTarget, "OnMouseDrag");
            }
            if (mouseUp && mouseTarget != null)
            {
                if (!mouseTarget.destroyed) Broadcast(mouseTarget, "OnMouseUp");
                mouseTarget = null;
            }
        }

        internal static bool Hittable(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            foreach (Component c in go.components)
                if ((c is Collider col && col.enabled) || (c is Collider2D col2 && col2.enabled)) return true;
            return false;
        }

        // ---- contacts ----

        /// <summary>A physics contact between two objects: OnTriggerEnter (or 2D) both ways.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            if (!a.activeInHierarchy || !b.activeInHierarchy)
            {
                Out.WriteLine("No contact: " + (a.activeInHierarchy ? b.name : a.name) + " is not there");
                return;
            }
            Collider2D a2 = a.GetComponent<Collider2D>(), b2 = b.GetComponent<Collider2D>();
            if (a2 != null && b2 != null)
            {
                Broadcast(a, "OnTriggerEnter2D", b2);
                Broadcast(b, "OnTriggerEnter2D", a2);
            }
            else
            {
                Broadcast(a, "OnTriggerEnter", b.GetComponent<Collider>());
                Broadcast(b, "OnTriggerEnter", a.GetComponent<Collider>());
            }
        }

        // Trigger contacts of the colliders on bodies (Rigidbody, Rigidbody2D) with every other
        // collider, from their world bounds, as the physics step finds them.
        static void DetectContacts()
        {
            // Overlap alone is enough here: no collider needs isTrigger set, and no
            // OnCollisionEnter, OnTriggerStay or OnTriggerStay2D is ever sent. Unity sends trigger
            // messages only when one of the two colliders is a trigger, and collision messages
            // otherwise.
            List<Component> all = new List<Component>();
            foreach (GameObject go in objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if ((c is Collider col && col.enabled) || (c is Collider2D col2 && col2.enabled)) all.Add(c);
            HashSet<(Component, Component)> found = new HashSet<(Component, Component)>();
            foreach (Component a in all)
            {
                if (a.GetComponent<Rigidbody>() == null && a.GetComponent<Rigidbody2D>() == null) continue;
                foreach (Component b in all)
                    if (b.gameObject != a.gameObject && (a is Collider2D) == (b is Collider2D) && Overlap(a, b)) found.Add((a, b));
            }
            foreach ((Component a, Component b) in found)
                if (contacts.Add((a, b)))
                {
                    string message = a is Collider2D ? "OnTriggerEnter2D" : "OnTriggerEnter";
                    Broadcast(a.gameObject, message, b);
                    Broadcast(b.gameObject, message, a);
                }
            foreach ((Component a, Component b) in new List<(Component, Component)>(contacts))
                if (!found.Contains((a, b)))
                {
                    contacts.Remove((a, b));
                    // An ended 2D contact sends nothing in this stub, while Unity sends
                    // OnTriggerExit2D for it.
                    if (a is Collider2D || a.destroyed || b.destroyed) continue;
                    Broadcast(a.gameObject, "OnTriggerExit", b);
                    Broadcast(b.gameObject, "OnTriggerExit", a);
                }
        }

        static bool Overlap(Component a, Component b)
        {
            Bounds ba = BoundsOf(a), bb = BoundsOf(b);
            if (ba.radius > 0 && bb.radius > 0) return (ba.center - bb.center).magnitude <= ba.radius + bb.radius;
            if (ba.radius > 0) return SphereBox(ba, bb);
            if (bb.radius > 0) return SphereBox(bb, ba);
            return Math.Abs(ba.center.x - bb.center.x) <= ba.extents.x + bb.extents.x
                && Math.Abs(ba.center.y - bb.center.y) <= ba.extents.y + bb.extents.y
                && (a is Collider2D || Math.Abs(ba.center.z - bb.center.z) <= ba.extents.z + bb.extents.z);
        }

        static bool SphereBox(Bounds sphere, Bounds box)
        {
            Vector3 d = sphere.center - box.center;
            Vector3 closest = new Vector3(Mathf.Clamp(d.x, -box.extents.x, box.extents.x), Mathf.Clamp(d.y, -box.extents.y, box.extents.y), Mathf.Clamp(d.z, -box.extents.z, box.extents.z));
            return (d - closest).magnitude <= sphere.radius;
        }

        struct Bounds
        {
            public Vector3 center, extents;
            public float radius;
        }

        /// <summary>
        /// Bounds here ignore rotation, so a box keeps its size along the world axes however its
        /// object is turned. Any 2D collider other than BoxCollider2D, and any 3D collider other
        /// than a box or sphere, counts as a flat unit square. In Unity, box colliders turn with
        /// their object and every collider keeps its own shape.
        /// </summary>
        static Bounds BoundsOf(Component c)
        {
            Transform t = c.transform;
            Vector3 s = t.lossyScale;
            s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
            if (c is SphereCollider sphere)
                return new Bounds { center = t.TransformPoint(sphere.center), radius = sphere.radius * Mathf.Max(s.x, Mathf.Max(s.y, s.z)) };
            if (c is BoxCollider box)
                return new Bounds { center = t.TransformPoint(box.center), extents = Vector3.Scale(box.size, s) * 0.5f };
            BoxCollider2D box2 = c as BoxCollider2D;
            Vector2 size = box2 != null ? box2.size : Vector2.one;
            Vector2 offset = box2 != null ? box2.offset : Vector2.zero;
            return new Bounds { center = t.position + new Vector3(offset.x, offset.y, 0), extents = new Vector3(size.x * s.x, size.y * s.y, 0) * 0.5f };
        }

        // ---- destruction and copies ----

        static void DestroyPending()
        {
            Object[] pending = pendingDestroy.ToArray();
            pendingDestroy.Clear();
            foreach (Object o in pending)
            {
                if (o.destroyed) continue;
                if (o is GameObject go) DestroyNow(go);
                else if (o is Component c)
                {
                    // A destroyed script gets OnDisable through RefreshLive but no OnDestroy here,
                    // whereas Unity also calls OnDestroy on a MonoBehaviour destroyed on its own.
                    c.destroyed = true;
                    if (c is Behaviour b) RefreshLive(b);
                    c.gameObject.components.Remove(c);
                }
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            go.activeSelfValue = false;
            RefreshActive(go);
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            objects.Remove(go);
            invokes.RemoveAll(i => i.owner.gameObject == go);
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            building++;
            GameObject copy = CopyTree(original, map);
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform)) Remap(c, map);
            building--;
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            MarkInactive(copy);
            RefreshActive(copy);
            return copy;
        }

        static void MarkInactive(GameObject go)
        {
            go.wasActive = false;
            foreach (Transform child in go.transform.children) MarkInactive(child.gameObject);
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.tag = original.tag;
            copy.activeSelfValue = original.activeSelfValue;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.Attach(copy);
                copy.components.Add(cc);
                CopyFields(c, cc);
                if (c is Behaviour b) ((Behaviour)cc).enabled = b.enabled;
                if (cc is Renderer r) r.sharedMaterials = r.sharedMaterials;
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        /// <summary>
        /// Every instance field is copied, private and non-serialized ones included, and a field
        /// holding a list, array or other object points at that same object in both copies. Unity's
        /// Instantiate copies only serialized fields and gives the copy its own arrays and lists.
        /// </summary>
        static void CopyFields(Component from, Component to)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, f.GetValue(from));
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
        }

        // ---- the host's input ----

        public static void SetMouse(bool held) { mouseHeld = held; }
        public static void SetKey(KeyCode key, bool held)
        {
            if (held) keys.Add(key);
            else keys.Remove(key);
        }

        public static void Focus(bool focus) { SendToAll("OnApplicationFocus", focus); }

        internal static void Quit()
        {
            SendToAll("OnApplicationQuit");
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            PlayerPrefs.Save();
            QuitRequested = true;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int yieldFrame;
        internal double resumeAt;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
