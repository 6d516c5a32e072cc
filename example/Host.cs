using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the engine for the example: it registers the scene builders (Scenes.cs), makes
/// the inspector content (Content.cs) and runs a player's typed commands.
/// </summary>
public static partial class ExampleHost
{
    /// <summary>Starts from nothing: registers the scenes, loads the start screen and runs a few frames.</summary>
    public static void Boot()
    {
        EngineHost.Reset();
        RegisterScenes();
        EngineHost.LoadScene("Start");
        EngineHost.Run(0.2f);
    }

    /// <summary>Runs one typed command, then one frame; false for quit.</summary>
    public static bool Execute(string line)
    {
        string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
            return true;
        string cmd = w[0].ToLowerInvariant();
        if (cmd == "quit" || cmd == "exit")
            return false;
        GameObject go = null;
        if (w.Length > 1 && (cmd == "tap" || cmd == "call" || cmd == "type" || cmd == "set" || cmd == "show"))
        {
            go = Find(w[1]);
            if (go == null)
            {
                EngineHost.Print("no object named " + w[1]);
                return true;
            }
        }
        try
        {
            switch (cmd)
            {
                case "tap" when go != null: Tap(go); break;
                case "call" when go != null && w.Length > 2: Call(go, w[2], w.Skip(3).ToArray()); break;
                case "type" when go != null: TypeInto(go, Rest(line, 2)); break;
                case "set" when go != null && w.Length > 2: Set(go, w[2]); break;
                case "show" when go != null && !go.activeInHierarchy: EngineHost.Print(go.name + " is not shown"); break;
                case "show": Show(go != null ? go.transform : Find("Canvas").transform, ""); break;
                case "key" when w.Length > 1: Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
                case "point" when w.Length > 2: Input.mousePosition = new Vector3(Num(w[1]), Num(w[2]), 0); break;
                case "press": Input.SetMouseButton(0, true); break;
                case "release": Input.SetMouseButton(0, false); break;
                case "wait" when w.Length > 1: EngineHost.Run(Num(w[1])); break;
                default:
                    EngineHost.Print("unknown command: " + line.Trim() + " (tap NAME, call NAME METHOD [ARGS], type NAME TEXT, key KEY, point X Y, press, release, wait SECONDS, set NAME VALUE, show [NAME], quit)");
                    return true;
            }
        }
        catch (Exception e)
        {
            // As the engine reports a script's exception and goes on.
            Exception x = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
            EngineHost.Print("[exception] " + x.GetType().Name + ": " + x.Message);
        }
        EngineHost.Step();
        return true;
    }

    /// <summary>
    /// The live object of that name, preferring one active in the hierarchy. "A/3" is the third child
    /// of A and "A/B" its child named B, for rows that the scripts make as copies of one template.
    /// </summary>
    public static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        Transform shown = UnityEngine.Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.name == parts[0]);
        GameObject go = shown != null ? shown.gameObject : EngineHost.Find(parts[0]);
        for (int i = 1; i < parts.Length && go != null; i++)
        {
            Transform t = go.transform, next = null;
            if (int.TryParse(parts[i], out int n))
                next = n >= 1 && n <= t.childCount ? t.GetChild(n - 1) : null;
            else
                for (int c = 0; c < t.childCount && next == null; c++)
                    if (t.GetChild(c).name == parts[i])
                        next = t.GetChild(c);
            go = next != null ? next.gameObject : null;
        }
        return go;
    }

    static void Tap(GameObject go)
    {
        Button b = go.GetComponent<Button>();
        if (b == null)
            EngineHost.Print(go.name + " is not a button");
        else if (!go.activeInHierarchy)
            EngineHost.Print(go.name + " is not shown");
        else if (!b.interactable)
            EngineHost.Print(go.name + " is not interactable");
        else
            EngineHost.Tap(go);
    }

    /// <summary>A public method of a component on the object, as a button wired in the editor calls it.</summary>
    static void Call(GameObject go, string method, string[] args)
    {
        foreach (Component c in go.GetComponents<Component>())
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null)
                continue;
            object result = m.Invoke(c, m.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray());
            if (result != null)
                EngineHost.Print(method + ": " + result);
            return;
        }
        EngineHost.Print("no method " + method + " with " + args.Length + " argument(s) on " + go.name);
    }

    /// <summary>Typing into a field: the Text on or under the object.</summary>
    static void TypeInto(GameObject go, string text)
    {
        Text field = go.GetComponentInChildren<Text>(true);
        if (field == null)
            EngineHost.Print("no text under " + go.name);
        else
            field.text = text;
    }

    /// <summary>Sets a toggle or dropdown as the player would, which raises its onValueChanged.</summary>
    static void Set(GameObject go, string value)
    {
        Toggle t = go.GetComponent<Toggle>();
        Dropdown d = go.GetComponent<Dropdown>();
        if (t != null)
            t.isOn = bool.Parse(value);
        else if (d != null)
            d.value = int.Parse(value);
        else
            EngineHost.Print(go.name + " is not a toggle or dropdown");
    }

    /// <summary>Prints the shown texts and buttons under t with their object names.</summary>
    static void Show(Transform t, string indent)
    {
        if (!t.gameObject.activeInHierarchy)
            return;
        Text text = t.GetComponent<Text>();
        Button b = t.GetComponent<Button>();
        Toggle toggle = t.GetComponent<Toggle>();
        Dropdown d = t.GetComponent<Dropdown>();
        if (toggle != null || d != null)
            EngineHost.Print(indent + t.name + ": " + (toggle != null ? (toggle.isOn ? "on" : "off") : d.options.Count > d.value ? d.options[d.value].text : d.value.ToString()));
        string label = b != null ? "[" + t.name + "]" + (b.interactable ? "" : " (off)") : t.name + ":";
        if (b != null || (text != null && !string.IsNullOrEmpty(text.text)))
        {
            Text caption = b != null ? t.GetComponentInChildren<Text>() : text;
            EngineHost.Print(indent + label + (caption != null && !string.IsNullOrEmpty(caption.text) ? " " + caption.text : ""));
            indent += "  ";
        }
        for (int i = 0; i < t.childCount; i++)
            if (b == null || t.GetChild(i).GetComponent<Text>() == null)
                Show(t.GetChild(i), indent);
    }

    static object Parse(string s, Type type)
    {
        if (type.IsEnum)
            return Enum.Parse(type, s, true);
        return Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
    }

    static float Num(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static string Rest(string line, int skipWords)
    {
        string s = line.Trim();
        for (int i = 0; i < skipWords; i++)
        {
            int space = s.IndexOf(' ');
            s = space < 0 ? "" : s.Substring(space + 1).TrimStart();
        }
        return s;
    }
}
