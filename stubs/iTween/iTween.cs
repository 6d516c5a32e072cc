// Stand-in for the iTween animation plug-in, written for this project: each tween leaves its object
// at the end state at once (ScaleTo/MoveTo set the end value; ScaleFrom, PunchScale and Stop end where they began).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutExpo, easeOutBack, easeOutBounce }
    public enum LoopType { loop }

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    static Vector3 End(Hashtable a, string key, Vector3 v)
    {
        if (a[key] is Vector3 e) return e;
        if (a.ContainsKey("x")) v.x = Convert.ToSingle(a["x"]);
        if (a.ContainsKey("y")) v.y = Convert.ToSingle(a["y"]);
        if (a.ContainsKey("z")) v.z = Convert.ToSingle(a["z"]);
        return v;
    }

    public static void ScaleTo(GameObject target, Hashtable args) { target.transform.localScale = End(args, "scale", target.transform.localScale); }
    public static void MoveTo(GameObject target, Hashtable args)
    {
        var t = target.transform;
        if (args["islocal"] is bool l && l) t.localPosition = End(args, "position", t.localPosition);
        else t.position = End(args, "position", t.position);
    }
    public static void ScaleFrom(GameObject target, Hashtable args) { }
    public static void PunchScale(GameObject target, Hashtable args) { }
    public static void Stop(string type) { }
}
