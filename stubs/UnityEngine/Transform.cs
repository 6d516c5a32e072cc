// Stand-in for the Unity engine (Transform, RectTransform), written for this project.
// World values are the sums of the local values up the parent chain (no rotation or scale math).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos, localEuler;
        public Vector3 localScale = Vector3.one;

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.position + localPos; }
            set { localPos = parentT == null ? value : value - parentT.position; }
        }
        public Vector3 localEulerAngles { set { localEuler = value; } }
        public Vector3 eulerAngles
        {
            get { return parentT == null ? localEuler : parentT.eulerAngles + localEuler; }
            set { localEuler = parentT == null ? value : value - parentT.eulerAngles; }
        }
        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT) return;
            for (var t = p; t != null; t = t.parentT) if (t == this) return;
            Vector3 wp = position, we = eulerAngles;
            var old = parentT;
            if (old != null) old.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) { position = wp; eulerAngles = we; }
            if (old != null) EngineHost.ChildrenChanged(old);
            if (p != null) EngineHost.ChildrenChanged(p);
            EngineHost.Sync(go);
        }

        public void SetSiblingIndex(int index)
        {
            if (parentT == null) return;
            var l = parentT.children;
            l.Remove(this);
            l.Insert(Mathf.Clamp(index, 0, l.Count), this);
        }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchoredPosition { set { localPos = new Vector3(value.x, value.y, localPos.z); } }
        /// <summary>
        /// The size is always sizeDelta; in Unity the rect size equals sizeDelta only when the
        /// anchors meet, so stretched elements differ.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
    }
}
