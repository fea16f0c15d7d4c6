// Stand-in for the iTween tweening library: a small working replacement for the calls the scripts
// make (Hash, MoveTo, RotateTo). It moves the object to the target over delay + time of scaled
// time with linear easing, then calls the oncomplete method by name on oncompletetarget.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { easeInOutSine, easeOutSine, easeOutExpo }

    /// <summary>Pairs of key and value; keys in any case ("onComplete" is "oncomplete").</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        bool local = args["islocal"] is true;
        Vector3 from = default, to = default;
        Run(target, args, () =>
        {
            from = local ? t.localPosition : t.position;
            to = new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
        }, f =>
        {
            if (local)
                t.localPosition = from + (to - from) * f;
            else
                t.position = from + (to - from) * f;
        });
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Vector3 from = default, to = (Vector3)args["rotation"];
        Run(target, args, () => from = t.eulerAngles, f => t.eulerAngles = from + (to - from) * f);
    }

    static float Get(Hashtable args, string key, float fallback) => args[key] == null ? fallback : Convert.ToSingle(args[key]);

    /// <summary>Starts after the delay, applies the eased fraction each frame, and at its end calls oncomplete.</summary>
    static void Run(GameObject target, Hashtable args, Action begin, Action<float> apply)
    {
        float start = Time.time + Get(args, "delay", 0), time = Get(args, "time", 1);
        bool begun = false;
        Engine.tweens.Add(() =>
        {
            if (Time.time < start)
                return true;
            if (!begun)
                begin();
            begun = true;
            float f = time <= 0 ? 1 : Math.Min(1, (Time.time - start) / time + 1e-4f);
            apply(f);
            if (f < 1)
                return true;
            if (args["oncomplete"] is string method)
                (args["oncompletetarget"] as GameObject ?? target).SendMessage(method);
            return false;
        });
    }
}
