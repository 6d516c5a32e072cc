// Stand-in for the Unity engine (GameObject, Component, Behaviour, MonoBehaviour), written for this project.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal bool active = true, dontDestroy;
        internal readonly List<Component> comps = new List<Component>();
        internal readonly RectTransform rt;
        /// <summary>An asset (prefab): gets no messages and survives scene loads.</summary>
        public bool isPrefab;

        public GameObject(string name)
        {
            objName = name;
            // Every object here gets a RectTransform; in Unity a plain new GameObject gets a
            // Transform, and only UI objects carry a RectTransform.
            rt = new RectTransform();
            rt.go = this;
            comps.Add(rt);
            EngineHost.objects.Add(this);
        }

        internal bool IsAsset { get { for (Transform t = rt; t != null; t = t.parentT) if (t.go.isPrefab) return true; return false; } }
        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return rt; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (rt.parentT == null || rt.parentT.go.activeInHierarchy); } }
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            EngineHost.Sync(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return rt;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            if (EngineHost.defer == 0) EngineHost.SyncComp(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in comps) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var r = new List<T>();
            foreach (var c in comps) if (!c.destroyed && c is T x) r.Add(x);
            return r.ToArray();
        }
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var a = GetComponentsInChildren<T>(includeInactive);
            return a.Length > 0 ? a[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var r = new List<T>();
            Collect(this, includeInactive, r);
            return r.ToArray();
        }
        static void Collect<T>(GameObject g, bool inactive, List<T> r)
        {
            if (!inactive && !g.activeInHierarchy) return;
            foreach (var c in g.comps) if (!c.destroyed && c is T x) r.Add(x);
            foreach (var ch in g.rt.children) Collect(ch.go, inactive, r);
        }
        /// <summary>
        /// Climbs the parent chain whatever the active state; Unity's GetComponentInParent without
        /// includeInactive only returns components on active objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = rt; t != null; t = t.parentT)
            {
                var c = t.go.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, on, started;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.rt; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool en = true;
        public bool enabled
        {
            get { return en; }
            set { if (en == value) return; en = value; if (EngineHost.defer == 0) EngineHost.SyncComp(this); }
        }
        public bool isActiveAndEnabled { get { return en && go != null && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time); }
        public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(i => i.c == this && i.m == methodName); }
        public bool IsInvoking(string methodName) { return EngineHost.invokes.Exists(i => i.c == this && i.m == methodName); }
    }
}
