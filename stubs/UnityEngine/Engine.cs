// Plain stand-in of the Unity engine runtime: the player loop that Unity owns (Awake, Start,
// Update, FixedUpdate, coroutines, scene loading). Its public hooks are what a host calls in place of
// Unity: the scene builders' registry, Frame/Run, the recorded sounds, addresses, quits and errors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Scene name to the builder that creates its objects; Application.LoadLevel uses it.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>Exceptions thrown by callbacks and coroutines, and errors logged, as Unity's console shows them.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static readonly List<string> Sounds = new List<string>();
        public static readonly List<string> OpenedUrls = new List<string>();
        /// <summary>Certificates the device trusts beside the system's roots, as one installed on a test phone.</summary>
        public static readonly X509Certificate2Collection TrustedCertificates = new X509Certificate2Collection();
        public static bool QuitRequested;
        const float FrameTime = 1f / 30f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        static string pendingLevel;
        static int frame;
        static float fixedTime;
        internal static KeyCode keyDown;

        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Forgets every object, coroutine and record; PlayerPrefs stay as they are.</summary>
        public static void Reset()
        {
            foreach (var go in objects) MarkDestroyed(go);
            objects.Clear(); kept.Clear(); routines.Clear();
            Errors.Clear(); Sounds.Clear(); OpenedUrls.Clear();
            QuitRequested = false; pendingLevel = null; frame = 0; fixedTime = 0; keyDown = KeyCode.None;
            Time.time = 0; Time.deltaTime = 0;
            Input.acceleration = Vector3.zero;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.loadedLevelName = "";
            AudioListener.pause = false;
        }

        /// <summary>Builds the named scene at once, as the first scene of a launch.</summary>
        public static void LoadScene(string name)
        {
            pendingLevel = name;
            LoadPending();
        }

        /// <summary>Makes a template object that is not in the scene, as a prefab asset is.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (var t in Descendants(go)) { objects.Remove(t.gameObject); }
            go.asset = true;
            return go;
        }

        public static void PressKey(KeyCode key) => keyDown = key;

        /// <summary>Runs frames until the given game time has passed.</summary>
        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < n && !QuitRequested; i++) Frame();
        }

        /// <summary>One frame: FixedUpdate steps, Start, Update, coroutines, end of frame, a pending scene load.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            while (fixedTime + 0.02f <= Time.time + 1e-5f)
            {
                fixedTime += 0.02f;
                CallAll("FixedUpdate");
            }
            foreach (var b in Behaviours())
                if (b.awoken && !b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            CallAll("Update");
            foreach (var r in routines.ToList())
            {
                if (r.stopped || r.waitingFor is WaitForEndOfFrame) continue;
                bool ready = r.waitingFor switch
                {
                    WaitForSeconds _ => Time.time + 1e-5f >= r.resumeAt,
                    _ => r.setFrame < frame,
                };
                if (ready) Step(r);
            }
            foreach (var r in routines.ToList())
                if (!r.stopped && r.waitingFor is WaitForEndOfFrame) Step(r);
            routines.RemoveAll(r => r.stopped);
            objects.RemoveAll(o => o.destroyed);
            keyDown = KeyCode.None;
            PlayerPrefs.SaveIfChanged();
            if (pendingLevel != null) LoadPending();
        }

        internal static void LoadLevel(string name) => pendingLevel = name;

        static void LoadPending()
        {
            string name = pendingLevel;
            pendingLevel = null;
            foreach (var go in objects.ToList())
                if (go.transform.parent is null && !kept.Contains(go)) Destroy(go);
            objects.RemoveAll(o => o.destroyed);
            routines.RemoveAll(r => r.stopped);
            Application.loadedLevelName = name;
            building = true;
            try { Scenes[name](); }
            finally { building = false; }
            AwakeAll();
        }

        internal static void Register(GameObject go) => objects.Add(go);

        internal static void Added(Component c)
        {
            if (!building && c is MonoBehaviour b && c.gameObject.activeInHierarchy) Awake(b);
        }

        internal static void Activated(GameObject go)
        {
            if (!building) AwakeAll();
        }

        internal static void Deactivated(GameObject go)
        {
            // Only coroutines stop here. No OnDisable is sent, unlike Unity, which calls it on the
            // scripts of an object that becomes inactive.
            foreach (var r in routines)
                if (!r.owner.gameObject.activeInHierarchy) r.stopped = true;
        }

        static void AwakeAll()
        {
            foreach (var b in Behaviours())
                if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Awake(b);
        }

        static void Awake(MonoBehaviour b)
        {
            // Unity calls OnEnable right after Awake on an enabled script. This stub sends Awake
            // only, and it never calls OnEnable.
            b.awoken = true;
            Call(b, "Awake");
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects.ToList())
                if (!go.destroyed)
                    foreach (var c in go.components.ToList())
                        if (c is MonoBehaviour b) list.Add(b);
            return list;
        }

        /// <summary>Calls a per-frame message on every started, enabled script of an active object.</summary>
        static void CallAll(string method)
        {
            foreach (var b in Behaviours())
                if (b.enabled && !b.destroyed && b.started && b.gameObject.activeInHierarchy)
                    Call(b, method);
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, name)] = m;
            }
            return m;
        }

        /// <summary>Calls a message such as OnMouseUp on every script of the object, as Unity sends it.</summary>
        public static void SendMessage(GameObject go, string method)
        {
            foreach (var c in go.components.ToList())
                if (c is MonoBehaviour b && b.enabled) Call(b, method);
        }

        static void Call(MonoBehaviour b, string name)
        {
            var m = Method(b.GetType(), name);
            if (m == null) return;
            Guard(() => m.Invoke(b, null));
        }

        /// <summary>Runs a callback; an exception is logged and the frames go on, as in Unity.</summary>
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Errors.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Errors.Add("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Coroutine { owner = owner, routine = routine };
            routines.Add(r);
            Step(r);
            return r;
        }

        static void Step(Coroutine r)
        {
            bool more = false;
            Guard(() => more = r.routine.MoveNext());
            if (!more) { r.stopped = true; return; }
            r.waitingFor = r.routine.Current;
            r.setFrame = frame;
            if (r.waitingFor is WaitForSeconds w) r.resumeAt = Time.time + w.seconds;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string method = null)
        {
            foreach (var r in routines)
                if (r.owner == owner && (method == null || r.method == method)) r.stopped = true;
        }

        internal static void KeepOnLoad(Object target)
        {
            if (target is GameObject go) kept.Add(go);
        }

        internal static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                MarkDestroyed(go);
                go.transform.parent?.children.Remove(go.transform);
                kept.Remove(go);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            foreach (var r in routines)
                if (r.owner.destroyed || r.owner.gameObject.destroyed) r.stopped = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (var t in Descendants(go))
            {
                t.gameObject.destroyed = true;
                foreach (var c in t.gameObject.components) c.destroyed = true;
            }
        }

        static IEnumerable<Transform> Descendants(GameObject go)
        {
            yield return go.transform;
            foreach (var child in go.transform.children.ToList())
                foreach (var t in Descendants(child.gameObject)) yield return t;
        }

        internal static GameObject Find(string name)
        {
            foreach (var go in objects)
                if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>Clones the object with its children and scripts; Awake runs on the clone.</summary>
        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = Clone(original, null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            if (!building) AwakeAll();
            return clone;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            var go = new GameObject(original.name) { activeSelfValue = original.activeSelfValue };
            if (parent != null) go.transform.SetParent(parent);
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localScale = original.transform.localScale;
            go.transform.rotation = original.transform.rotation;
            ((RectTransform)go.transform).sizeDelta = ((RectTransform)original.transform).sizeDelta;
            foreach (var c in original.components)
                if (!(c is Transform)) go.components.Add(c.CloneFor(go));
            foreach (var child in original.transform.children)
                Clone(child.gameObject, go.transform);
            return go;
        }
    }
}
