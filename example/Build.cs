using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Object helpers of the scene builders. Fill stands in for the inspector: every empty field of the
/// game's own components gets a placeholder named after the field, so builders set only what matters.
/// </summary>
public static partial class ExampleHost
{
    /// <summary>A new object under parent (a root when parent is null).</summary>
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    /// <summary>A new object with the component T, its empty fields filled (see Fill).</summary>
    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Fill(Obj(name, parent, active).AddComponent<T>());
    }

    /// <summary>A button (Image as its graphic, a child Text as its label) whose click calls onClick.</summary>
    public static T Btn<T>(string name, Transform parent, Action onClick = null) where T : Button
    {
        return (T)MakeButton(typeof(T), name, parent, onClick);
    }

    public static Button Btn(string name, Transform parent, Action onClick = null)
    {
        return Btn<Button>(name, parent, onClick);
    }

    static Button MakeButton(Type type, string name, Transform parent, Action onClick)
    {
        return AddButton(Obj(name, parent), type, onClick);
    }

    static Button AddButton(GameObject go, Type type, Action onClick)
    {
        Image image = go.AddComponent<Image>();
        Button b = (Button)go.AddComponent(type);
        b.targetGraphic = image;
        Obj("Text", go.transform).AddComponent<Text>();
        if (onClick != null)
            b.onClick.AddListener(() => onClick());
        Fill(b);
        return b;
    }

    /// <summary>A new object with the component T, not filled yet: set its fields, then Fill it.</summary>
    public static T New<T>(string name, Transform parent, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static readonly Dictionary<string, Component> templates = new Dictionary<string, Component>();

    /// <summary>
    /// A row template kept as a prefab (made once, again after EngineHost.Reset): the component T,
    /// with a GUI_Button on the same object when button is set; set runs before Fill.
    /// </summary>
    static T Template<T>(string name, bool button, Action<T> set = null, params (string field, int count)[] sizes) where T : Component
    {
        if (templates.TryGetValue(name, out Component cached) && cached)
            return (T)cached;
        GameObject go = EngineHost.NewPrefab(name);
        if (button)
            AddButton(go, typeof(GUI_Button), null);
        T c = go.AddComponent<T>();
        if (set != null)
            set(c);
        templates[name] = Fill(c, sizes);
        return c;
    }

    /// <summary>Blank placeholder sprites named prefix1..prefixN.</summary>
    public static Sprite[] Sprites(string prefix, int count)
    {
        return Enumerable.Range(1, count).Select(i => new Sprite { name = prefix + i }).ToArray();
    }

    /// <summary>
    /// Fills the component's empty public fields declared by the game's own classes: a child object
    /// named after the field for GameObject and Transform fields, a child with the component for
    /// component fields (filled in turn), blank sprites and clips, new serializable data objects, and
    /// arrays of the length given in sizes ("field", length) or of one.
    /// </summary>
    public static T Fill<T>(T c, params (string field, int count)[] sizes) where T : Component
    {
        FillFields(c, c.transform, sizes, 0);
        return c;
    }

    static void FillFields(object target, Transform parent, (string field, int count)[] sizes, int depth)
    {
        foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.DeclaringType.Namespace != null || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || f.GetValue(target) != null)
                continue;
            Type t = f.FieldType;
            if (t.IsArray)
            {
                int n = sizes.Where(s => s.field == f.Name).Select(s => s.count).DefaultIfEmpty(1).First();
                Array a = Array.CreateInstance(t.GetElementType(), n);
                for (int i = 0; i < n; i++)
                    a.SetValue(Make(t.GetElementType(), f.Name + (i + 1), parent, depth), i);
                f.SetValue(target, a);
            }
            else
            {
                object value = Make(t, f.Name, parent, depth);
                if (value != null)
                    f.SetValue(target, value);
            }
        }
    }

    static object Make(Type t, string name, Transform parent, int depth)
    {
        if (t == typeof(Sprite))
            return new Sprite { name = name };
        if (t == typeof(AudioClip))
            return new AudioClip { name = name };
        if (t == typeof(GameObject))
            return Obj(name, parent);
        if (t == typeof(Transform) || t == typeof(RectTransform))
            return Obj(name, parent).transform;
        if (typeof(Button).IsAssignableFrom(t))
            return MakeButton(t, name, parent, null);
        if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && depth < 3)
        {
            Component c = Obj(name, parent).AddComponent(t);
            if (t.Namespace == null)
                FillFields(c, c.transform, new (string, int)[0], depth + 1);
            return c;
        }
        if (t.IsClass && t.Namespace == null && !typeof(UnityEngine.Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
        {
            object data = Activator.CreateInstance(t);
            FillFields(data, parent, new (string, int)[0], depth + 1);
            return data;
        }
        return null;
    }
}
