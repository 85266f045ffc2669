// Small working replacement for iTween and iTweenPath, written from the calls in src/. Arguments come
// from Hash(key, value, ...), keys ignoring case; the tweens run on DOTween.cs's Tweener. A new tween
// of the same kind on the same object replaces the running one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeOutSine, easeOutElastic }

    public enum LoopType { none, loop, pingPong }

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var t = target.transform;
        bool local = args["islocal"] is bool b && b;
        var tween = Make(target, "move", args, () => local ? t.localPosition : t.position, v => { if (local) t.localPosition = v; else t.position = v; });
        if (args["path"] is Vector3[] path) tween.path = path;
        else tween.end = s => (Vector3)args["position"];
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        var t = target.transform;
        Make(target, "rotate", args, () => t.eulerAngles, v => t.eulerAngles = v).end =
            s => new Vector3(Num(args, "x", s.x), Num(args, "y", s.y), Num(args, "z", s.z));
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        var t = target.transform;
        Make(target, "scale", args, () => t.localScale, v => t.localScale = v).end =
            s => new Vector3(Num(args, "x", s.x), Num(args, "y", s.y), s.z);
    }

    static float Num(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    // An easetype or looptype is taken as iTween's own enum or its name; any other value is ignored.
    static string Name(object value) => value is string || value is EaseType || value is LoopType ? value.ToString() : "";

    // "speed" (units a second) wins over "time"; the easetype and looptype are read by their names.
    static Tweener Make(GameObject target, string kind, Hashtable args, Func<Vector3> get, Action<Vector3> set)
    {
        Tweener.Kill(target, kind);
        var loop = Name(args["looptype"]);
        var ease = Name(args["easetype"]);
        return new Tweener(target, get, set, Num(args, "time", 1f))
        {
            kind = kind,
            delay = Num(args, "delay", 0),
            speed = Num(args, "speed", 0),
            loops = loop.Equals("none", StringComparison.OrdinalIgnoreCase) || loop == "" ? 1 : -1,
            pingPong = loop.Equals("pingpong", StringComparison.OrdinalIgnoreCase),
            curve = ease == "easeOutSine" ? t => (float)Math.Sin(t * Math.PI / 2)
                  : ease == "easeOutElastic" ? t => t >= 1 ? 1 : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3) + 1)
                  : ease == "easeOutBack" ? Tweener.OutBack
                  : (Func<float, float>)(t => t),
        };
    }
}

/// <summary>A named path of nodes, placed in a scene; GetPath finds it by name.</summary>
public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    public static Vector3[] GetPath(string requestedName) =>
        GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<iTweenPath>()
                  .FirstOrDefault(p => p.pathName == requestedName)?.nodes.ToArray();
}
