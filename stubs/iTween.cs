// Small working replacement for the iTween tweening library (outside code that no registry
// serves): only the members the game calls. Each tween is a component on its target that animates
// the scale or rotation over "time" after "delay" on the engine stand-in's frames, with linear
// easing. A new tween of the same kind on a target replaces the running one when it begins.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack, easeOutElastic }
    public enum LoopType { none, loop, pingPong }

    enum Kind { Scale, Rotate, Punch }

    Kind kind;
    Hashtable args;
    Vector3 from, to;
    float elapsed, delay, time;
    bool begun;

    public static Hashtable Hash(params object[] pairs)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
        return table;
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 original = target.transform.localScale;
        target.transform.localScale = (Vector3)args["scale"];
        Launch(target, Kind.Scale, args).to = original;
    }

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, Kind.Scale, args).to = Goal(args, target.transform.localScale);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, Kind.Rotate, args).to = Goal(args, target.transform.eulerAngles);
    public static void PunchScale(GameObject target, Hashtable args) => Launch(target, Kind.Punch, args).to = Goal(args, Vector3.zero);

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
    }

    static Vector3 Goal(Hashtable args, Vector3 current)
    {
        if (args["scale"] is Vector3 v) return v;
        return new Vector3(Number(args, "x", current.x), Number(args, "y", current.y), Number(args, "z", current.z));
    }

    static float Number(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    static iTween Launch(GameObject target, Kind kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = Number(args, "time", 1);
        tween.delay = Number(args, "delay", 0);
        return tween;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            foreach (iTween other in gameObject.GetComponents<iTween>().Where(t => t != this && t.begun && t.kind == kind)) Destroy(other);
            from = kind == Kind.Rotate ? transform.eulerAngles : transform.localScale;
        }
        float t = Mathf.Clamp01((elapsed - delay) / time);
        if (kind == Kind.Punch) transform.localScale = from + to * MathF.Sin(MathF.PI * t);
        else if (kind == Kind.Rotate) transform.eulerAngles = Vector3.Lerp(from, to, t);
        else transform.localScale = Vector3.Lerp(from, to, t);
        if (t < 1) return;
        if (args["looptype"] is LoopType.loop) elapsed = delay;
        else Destroy(this);
    }
}
