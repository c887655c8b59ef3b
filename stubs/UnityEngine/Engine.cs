// Stand-in for the Unity engine: the world, the frame loop, and the entry points that a host drives it with.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timed> invokes = new List<Timed>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static int building;
        static readonly List<Action> input = new List<Action>();

        internal class Timed { public MonoBehaviour owner; public string method; public float due, rate; }

        /// <summary>What the engine wrote: Debug.Log, the speakers, movies, scenes, ads, quit.</summary>
        public static readonly List<string> Lines = new List<string>();

        /// <summary>The host is told the name of each scene that activates.</summary>
        public static event Action<string> SceneActivated;

        /// <summary>Set by Application.Quit: the host's loop ends.</summary>
        public static bool QuitAsked { get; internal set; }

        public static void Log(string line)
        {
            Lines.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Empties the world and the engine's state, for a new start.</summary>
        public static void Reset()
        {
            foreach (var root in roots.ToList()) DestroyNow(root);
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            input.Clear();
            Physics.contacts.Clear();
            SceneManager.loading.Clear();
            Advertisement.Reset();
            Lines.Clear();
            SceneActivated = null;
            QuitAsked = false;
            Time.timeScale = 1;
            Time.time = 0;
        }

        /// <summary>Every live object that is active in the hierarchy, parents first.</summary>
        public static List<GameObject> Objects()
        {
            var all = new List<GameObject>();
            void Walk(GameObject g)
            {
                if (!g.activeSelf) return;
                all.Add(g);
                foreach (var c in g.transform.children) Walk(c.gameObject);
            }
            roots.ForEach(Walk);
            return all;
        }

        internal static List<T> Live<T>() => Objects().SelectMany(g => g.components.OfType<T>()).ToList();

        public static void Wait(float seconds) => Step((int)Math.Round(seconds / FrameTime));

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames && !QuitAsked; i++) Frame();
        }

        static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            // Start reaches scripts whose enabled is false too, unlike Unity, which waits until
            // such a script is enabled.
            foreach (var b in Live<MonoBehaviour>().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            // Input reaches the scripts after the new ones have started, as in Unity.
            var posted = input.ToList();
            input.Clear();
            posted.ForEach(deliver => deliver());
            // Only Update is sent here, and to disabled scripts as well; Unity also sends
            // FixedUpdate and LateUpdate, and skips scripts whose enabled is false.
            foreach (var b in Live<MonoBehaviour>().Where(b => b.started))
                if (!b.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (var t in invokes.ToList())
            {
                if (!t.owner) invokes.Remove(t);
                else if (t.due <= Time.time && invokes.Contains(t))
                {
                    if (t.rate > 0) t.due += t.rate; else invokes.Remove(t);
                    Call(t.owner, t.method);
                }
            }
            // Every yield, whatever its value, resumes in the next frame, and only the owner's
            // destruction ends a coroutine; Unity honours the yielded wait object and also ends
            // coroutines when their object is deactivated.
            foreach (var c in coroutines.ToList())
                if (coroutines.Contains(c) && (!c.owner || !c.routine.MoveNext())) coroutines.Remove(c);
            SceneManager.Advance();
            Physics.Simulate();
            foreach (var s in Live<AudioSource>().Where(s => s.isPlaying && !s.heard))
            {
                s.heard = true;
                Log(FormattableString.Invariant($"[speaker] {s.gameObject.name} plays {s.clip?.name} at {s.volume}"));
            }
            foreach (var d in destroys.ToList().Where(d => d.due <= Time.time))
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
        }

        /// <summary>A click reaches a button or toggle only while it is active, enabled and interactable.</summary>
        public static bool CanPress(GameObject go)
        {
            var s = go.GetComponent<Selectable>();
            return go && go.activeInHierarchy && s != null && s.enabled && s.interactable;
        }

        /// <summary>Posts a click, delivered in the next frame; false if it can't be pressed now.</summary>
        public static bool Click(GameObject go)
        {
            if (!CanPress(go)) return false;
            input.Add(() =>
            {
                var s = go.GetComponent<Selectable>();
                if (!CanPress(go)) return;
                if (s is Toggle t) t.isOn = !t.isOn; else ((Button)s).onClick.Invoke();
            });
            return true;
        }

        /// <summary>Posts a mouse press and release, in GUI coordinates, each an OnGUI event in the next frame.</summary>
        public static void Swipe(Vector2 from, Vector2 to) => input.Add(() =>
        {
            foreach (var (type, at) in new[] { (EventType.MouseDown, from), (EventType.MouseUp, to) })
            {
                Event.current = new Event { type = type, mousePosition = at };
                foreach (var b in Live<MonoBehaviour>()) Call(b, "OnGUI");
            }
        });

        internal static Coroutine Start(Coroutine c)
        {
            coroutines.Add(c);
            if (!c.routine.MoveNext()) coroutines.Remove(c);
            return c;
        }

        /// <summary>Calls a script's own method by name, as Unity sends its messages.</summary>
        internal static object Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { return m?.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static void Awaken(GameObject go)
        {
            if (building > 0 || go.isAsset || !go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList().Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (var c in go.transform.children.ToList()) Awaken(c.gameObject);
        }

        /// <summary>Copies the tree, with the public and [SerializeField] fields of every component.</summary>
        internal static GameObject Copy(GameObject src, Transform parent, string name)
        {
            var go = new GameObject(name) { tag = src.tag, layer = src.layer, activeSelf = src.activeSelf };
            go.transform.Attach(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = go;
                go.components.Add(n);
                // Fields that point into the original's tree are copied as they are, so the
                // clone's references still reach the original, unlike Unity, which points them at
                // the matching parts of the clone.
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                            f.SetValue(n, f.GetValue(c) is Events.UnityEvent e ? e.Clone(n) : f.GetValue(c));
            }
            foreach (var child in src.transform.children) Copy(child.gameObject, go.transform, child.gameObject.name);
            return go;
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj || !(obj is GameObject go)) return;
            go.transform.Attach(null);
            roots.Remove(go);
            Kill(go);
        }

        static void Kill(GameObject go)
        {
            // No OnDisable comes before OnDestroy, as it would in Unity; OnEnable and OnDisable
            // are never sent here.
            foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => b.awoken)) Call(b, "OnDestroy");
            go.destroyed = go.transform.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            go.transform.children.ForEach(c => Kill(c.gameObject));
        }

        internal static void OnSceneActivated(string scene)
        {
            foreach (var root in roots.Where(r => !r.kept).ToList()) DestroyNow(root);
            Log("[scene] " + scene + " is active");
            SceneActivated?.Invoke(scene);
        }
    }
}
