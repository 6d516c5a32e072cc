// Stand-in for the Unity engine (UnityEngine.Events, UnityEngine.EventSystems.UIBehaviour, UnityEngine.UI), written for this project.
// UI data members are plain public fields (copied by Instantiate); value/isOn setters raise onValueChanged as in Unity.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Start() { }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        /// <summary>
        /// These are plain fields, so changing them does not re-clamp the current value; in Unity
        /// setting minValue or maxValue clamps the value again and can raise onValueChanged.
        /// </summary>
        public float minValue = 0, maxValue = 1;
        [SerializeField] float m_Value;
        public SliderEvent onValueChanged = new SliderEvent();
        public float value
        {
            set { value = Mathf.Clamp(value, minValue, maxValue); if (m_Value == value) return; m_Value = value; onValueChanged.Invoke(value); }
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        [SerializeField] bool m_IsOn;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public bool isOn
        {
            get { return m_IsOn; }
            set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); }
        }
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }
        public class DropdownEvent : UnityEvent<int> { }
        public List<OptionData> options = new List<OptionData>();
        [SerializeField] int m_Value;
        public DropdownEvent onValueChanged = new DropdownEvent();
        public int value
        {
            get { return m_Value; }
            set
            {
                if (options.Count == 0 || m_Value == value) return;
                m_Value = Mathf.Clamp(value, 0, options.Count - 1);
                onValueChanged.Invoke(m_Value);
            }
        }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        protected virtual void OnEnable() { SetDirty(); }
        protected virtual void OnTransformChildrenChanged() { SetDirty(); }
        protected void SetDirty() { EngineHost.MarkLayout(this); }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }
    }

    /// <summary>Places the active children in rows from the top left, each cellSize big.</summary>
    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize = new Vector2(100, 100);
        public Vector2 spacing = Vector2.zero;

        public override void SetLayoutHorizontal()
        {
            var size = ((RectTransform)transform).sizeDelta;
            int cols = Math.Max(1, (int)((size.x + spacing.x) / (cellSize.x + spacing.x)));
            int i = 0;
            foreach (Transform c in transform)
            {
                if (!c.gameObject.activeSelf) continue;
                ((RectTransform)c).sizeDelta = cellSize;
                c.localPosition = new Vector3(-size.x / 2 + cellSize.x / 2 + i % cols * (cellSize.x + spacing.x),
                    size.y / 2 - cellSize.y / 2 - i / cols * (cellSize.y + spacing.y), 0);
                i++;
            }
        }
    }
}
