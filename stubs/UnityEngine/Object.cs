// Stand-in for the Unity engine (UnityEngine.Object and Instantiate), written for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal readonly int id = ++nextId;
        internal string objName = "";
        internal bool destroyed, dying;

        public string name
        {
            get { return this is Component c ? (c.go != null ? c.go.objName : "") : objName; }
            set { if (this is Component c) { if (c.go != null) c.go.objName = value; } else objName = value; }
        }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return id; }

        public static void Destroy(Object obj) { EngineHost.DestroyObject(obj); }
        /// <summary>
        /// The root of the hierarchy is marked even when the object is a child; Unity applies
        /// DontDestroyOnLoad only to root objects and components on root objects, and only warns
        /// about other objects.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target is Component c ? c.gameObject : target as GameObject;
            if (g != null) g.transform.root.gameObject.dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            foreach (var o in FindObjectsOfType(type)) return o;
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var r = new List<Object>();
            foreach (var g in EngineHost.objects.ToArray())
            {
                if (g.destroyed || g.IsAsset || !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) r.Add(g);
                foreach (var c in g.comps) if (type.IsInstanceOfType(c)) r.Add(c);
            }
            return r.ToArray();
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original is Component oc ? oc.gameObject : original as GameObject;
            // Only GameObjects and Components can be cloned here; Unity's Instantiate also copies
            // other Objects, such as ScriptableObjects.
            if (src == null) throw new NotSupportedException("Instantiate of " + original.GetType().Name);
            var map = new Dictionary<Object, Object>();
            GameObject copy;
            EngineHost.defer++;
            try
            {
                copy = CopyObject(src, map);
                copy.objName = src.objName + "(Clone)";
                foreach (var kv in new List<KeyValuePair<Object, Object>>(map))
                    if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, map);
                if (parent != null) copy.transform.SetParent(parent, worldPositionStays);
            }
            finally { EngineHost.defer--; }
            EngineHost.Sync(copy);
            return (T)map[original];
        }

        static GameObject CopyObject(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.objName);
            g.active = src.active;
            map[src] = g;
            RectTransform s = src.rt, d = g.rt;
            map[s] = d;
            d.localPos = s.localPos; d.localScale = s.localScale; d.localEuler = s.localEuler; d.sizeDelta = s.sizeDelta;
            foreach (var c in src.comps)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                g.comps.Add(n);
                if (c is Behaviour b) ((Behaviour)n).en = b.en;
                map[c] = n;
            }
            foreach (var ch in s.children)
            {
                var cg = CopyObject(ch.gameObject, map);
                cg.rt.parentT = d;
                d.children.Add(cg.rt);
            }
            return g;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true))) continue;
                    object v;
                    if (MapValue(f.GetValue(src), map, out v)) f.SetValue(dst, v);
                }
        }

        static bool MapValue(object v, Dictionary<Object, Object> map, out object r)
        {
            r = v;
            if (v == null || v is string || v is ValueType) return true;
            if (v is Object o) { Object m; if (map.TryGetValue(o, out m)) r = m; return true; }
            if (v is Events.UnityEventBase) { r = Activator.CreateInstance(v.GetType()); return true; }
            var t = v.GetType();
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { object e; MapValue(a.GetValue(i), map, out e); na.SetValue(e, i); }
                r = na; return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) { object e; MapValue(x, map, out e); nl.Add(e); }
                r = nl; return true;
            }
            if (t.Assembly == typeof(Object).Assembly && t.IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate))
            {
                r = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(v, r, map);
                return true;
            }
            return false;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}
