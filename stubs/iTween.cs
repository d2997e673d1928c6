// Small working replacement for the iTween tween library, which cannot be had here (written from
// its callers in src/, not iTween's code): MoveTo and ScaleTo move the object over game time,
// linear, once, looping or ping-ponging, as a component added to it. Disabling the component
// pauses the tween; a tween that does not loop removes itself at the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { none, loop, pingPong }

    Vector3 from, to;
    Action<Transform, Vector3> apply;
    float time, elapsed;
    LoopType loopType;

    /// <summary>Takes "x", "y", "z" (each left as it is when absent), "time" and "looptype".</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        var p = target.transform.position;
        var to = new Vector3(Value(args, "x", p.x), Value(args, "y", p.y), Value(args, "z", p.z));
        Launch(target, args, p, to, (t, v) => t.position = v);
    }

    /// <summary>Takes "scale", "time" and "looptype".</summary>
    public static void ScaleTo(GameObject target, Hashtable args) =>
        Launch(target, args, target.transform.localScale, (Vector3)args["scale"], (t, v) => t.localScale = v);

    static float Value(Hashtable args, string key, float otherwise) =>
        args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    static void Launch(GameObject target, Hashtable args, Vector3 from, Vector3 to, Action<Transform, Vector3> apply)
    {
        var tween = target.AddComponent<iTween>();
        tween.from = from;
        tween.to = to;
        tween.apply = apply;
        tween.time = Value(args, "time", 1f);
        tween.loopType = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        var done = elapsed >= time - 0.0001f;
        apply(transform, done ? to : from + (to - from) * (elapsed / time));
        if (!done) return;
        elapsed = 0;
        if (loopType == LoopType.pingPong) (from, to) = (to, from);
        if (loopType == LoopType.none) Destroy(this);
    }
}
