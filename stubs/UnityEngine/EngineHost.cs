// Stand-in for the Unity engine: the host part (frames, messages, scenes), written for this project.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static readonly List<string> Printed = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal class Inv { public MonoBehaviour c; public string m; public float due; }
        internal static readonly List<Inv> invokes = new List<Inv>();
        static readonly List<LayoutGroup> dirty = new List<LayoutGroup>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int defer;
        internal static bool inStep, loading;
        internal static string pendingScene, activeScene = "";

        /// <summary>Writes the line to the console and appends it to Printed.</summary>
        public static void Print(string line) { Console.WriteLine(line); Printed.Add(line); }

        /// <summary>The builder makes the scene's objects; their Awake/OnEnable run after it returns.</summary>
        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Loads the scene now: destroys what is not kept, then runs the scene's builder.</summary>
        public static void LoadScene(string name)
        {
            // The load finishes before this returns, whereas in Unity a single-mode scene load
            // completes on the next frame.
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            loading = true;
            try
            {
                foreach (var g in objects.ToArray())
                    if (!g.destroyed && g.rt.parentT == null && !g.dontDestroy && !g.isPrefab) DestroyObject(g);
                activeScene = name;
                Print("[scene] " + name);
                defer++;
                try { build(); }
                finally { defer--; }
                SyncAll();
            }
            finally { loading = false; }
            if (pendingScene != null && !inStep) { var s = pendingScene; pendingScene = null; LoadScene(s); }
        }

        /// <summary>One frame: Start, Update, due Invokes, layout, then a pending scene load.</summary>
        public static void Step(float seconds = 1 / 30f)
        {
            inStep = true;
            try
            {
                Time.deltaTime = seconds * Time.timeScale;
                Time.time += Time.deltaTime;
                for (int pass = 0; pass < 10; pass++)
                {
                    var starts = Live(c => c.on && !c.started && c is MonoBehaviour);
                    if (starts.Count == 0) break;
                    foreach (var c in starts) if (c.on && !c.started) { c.started = true; Send(c, "Start"); }
                }
                foreach (var c in Live(c => c.on && c.started && Find(c.GetType(), "Update") != null)) if (c.on) Send(c, "Update");
                var due = invokes.FindAll(i => i.due <= Time.time + 1e-4f);
                due.Sort((a, b) => a.due.CompareTo(b.due));
                foreach (var i in due)
                    if (invokes.Remove(i) && !i.c.destroyed)
                    {
                        var m = Find(i.c.GetType(), i.m);
                        if (m == null) Debug.LogError("Trying to Invoke method: " + i.c.GetType().Name + "." + i.m + " couldn't be called.");
                        else Call(i.c, m);
                    }
                foreach (var l in dirty.ToArray())
                {
                    dirty.Remove(l);
                    if (!l.on) continue;
                    try
                    {
                        l.CalculateLayoutInputHorizontal(); l.CalculateLayoutInputVertical();
                        l.SetLayoutHorizontal(); l.SetLayoutVertical();
                    }
                    catch (Exception e) { Report(e); }
                }
                Input.EndFrame();
            }
            finally { inStep = false; }
            if (pendingScene != null) { var s = pendingScene; pendingScene = null; LoadScene(s); }
        }

        /// <summary>Steps frames of 1/30 s for that many seconds.</summary>
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Ceiling(seconds * 30 - 1e-3); n > 0; n--) Step(1 / 30f);
        }

        /// <summary>Destroys every object (prefabs too), clears Printed and pending work; time, input, volume and reachability (GAME_OFFLINE) back to their defaults.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToArray()) if (!g.destroyed && g.transform.parent == null) DestroyObject(g);
            objects.Clear(); invokes.Clear(); dirty.Clear(); Printed.Clear();
            pendingScene = null; activeScene = "";
            Time.time = Time.deltaTime = 0; Time.timeScale = 1;
            Input.Reset();
            AudioListener.volume = 1;
            Application.internetReachability = Application.DeviceReachability();
        }

        /// <summary>A GameObject that is an asset: no messages, kept across scene loads.</summary>
        public static GameObject NewPrefab(string name) { return new GameObject(name) { isPrefab = true }; }

        /// <summary>The first live GameObject of that name, active or not; scene objects before prefabs.</summary>
        public static GameObject Find(string name)
        {
            // Unlike Unity's GameObject.Find, which returns only active objects, this also finds
            // inactive ones and, failing those, an asset.
            GameObject asset = null;
            foreach (var g in objects)
                if (!g.destroyed && g.objName == name)
                {
                    if (!g.IsAsset) return g;
                    if (asset == null) asset = g;
                }
            return asset;
        }

        /// <summary>Clicks the object's Button if it is active in hierarchy, enabled and interactable; false otherwise.</summary>
        public static bool Tap(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            var b = go.GetComponent<Button>();
            if (b == null || !b.enabled || !b.interactable) return false;
            b.onClick.Invoke();
            return true;
        }

        // ---- engine internals ----
        static List<Component> Live(Predicate<Component> p)
        {
            var r = new List<Component>();
            foreach (var g in objects.ToArray()) if (!g.destroyed) foreach (var c in g.comps) if (!c.destroyed && p(c)) r.Add(c);
            return r;
        }

        internal static MethodInfo Find(Type t, string name)
        {
            MethodInfo m;
            if (methods.TryGetValue((t, name), out m)) return m;
            for (var x = t; x != null && m == null; x = x.BaseType)
                m = x.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(t, name)] = m;
        }

        static void Call(Component c, MethodInfo m)
        {
            try { m.Invoke(c, null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception x)
        {
            Print("[exception] " + x.GetType().Name + ": " + x.Message + " " + (x.StackTrace ?? "").Split('\n')[0].Trim());
        }

        internal static void Send(Component c, string name)
        {
            var m = Find(c.GetType(), name);
            if (m != null) Call(c, m);
        }

        static List<GameObject> Subtree(GameObject g, List<GameObject> r)
        {
            r.Add(g);
            foreach (var c in g.rt.children) Subtree(c.go, r);
            return r;
        }

        internal static void Sync(GameObject g)
        {
            if (defer > 0 || g == null) return;
            foreach (var x in Subtree(g, new List<GameObject>()))
                foreach (var c in x.comps.ToArray()) SyncComp(c);
        }

        static void SyncAll()
        {
            foreach (var g in objects.ToArray()) if (!g.destroyed && g.rt.parentT == null) Sync(g);
        }

        static bool Wants(Component c)
        {
            var g = c.go;
            return !c.destroyed && !c.dying && !g.dying && g.activeInHierarchy && !g.IsAsset;
        }

        internal static void SyncComp(Component c)
        {
            if (Wants(c) && !c.awoken) { c.awoken = true; Send(c, "Awake"); }
            bool on = Wants(c) && c.awoken && (!(c is Behaviour b) || b.en);
            if (on && !c.on) { c.on = true; Send(c, "OnEnable"); }
            else if (!on && c.on) { c.on = false; Send(c, "OnDisable"); }
        }

        internal static void ChildrenChanged(Transform p)
        {
            foreach (var c in p.go.comps.ToArray()) if (c.on) Send(c, "OnTransformChildrenChanged");
        }

        internal static void MarkLayout(LayoutGroup l) { if (!dirty.Contains(l)) dirty.Add(l); }

        internal static void AddInvoke(MonoBehaviour c, string m, float t) { invokes.Add(new Inv { c = c, m = m, due = Time.time + t }); }

        internal static void DestroyObject(Object o)
        {
            // Destruction takes effect at once and sends only OnDisable. Unity delays
            // Object.Destroy until after the current Update loop and also sends OnDestroy, which
            // no component receives here.
            if ((object)o == null || o.destroyed || o.dying) return;
            o.dying = true;
            if (o is Transform) throw new InvalidOperationException("Destroying the transform component is not permitted.");
            if (o is Component c)
            {
                if (c.on) { c.on = false; Send(c, "OnDisable"); }
                c.destroyed = true;
                c.go.comps.Remove(c);
                return;
            }
            if (!(o is GameObject g)) { o.destroyed = true; return; }
            var all = Subtree(g, new List<GameObject>());
            foreach (var x in all) x.dying = true;
            foreach (var x in all) foreach (var k in x.comps.ToArray()) if (k.on) { k.on = false; Send(k, "OnDisable"); }
            foreach (var x in all) foreach (var k in x.comps) k.destroyed = true;
            foreach (var x in all) { x.destroyed = true; objects.Remove(x); }
            var p = g.rt.parentT;
            if (p != null) { p.children.Remove(g.rt); g.rt.parentT = null; ChildrenChanged(p); }
        }
    }
}
