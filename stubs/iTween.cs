// Stand-in for the iTween tweening library: Hash, ScaleTo and PunchPosition, advanced each frame by a
// component on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    public enum LoopType { pingPong }

    Hashtable args;
    Action<float> apply;
    float duration;
    float elapsed;

    /// <summary>Pairs the arguments as key, value; an odd last one is ignored, and string keys ignore case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>Moves localScale to the given x, y, z over "time", then sends "oncomplete" to "oncompletetarget".</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.localScale;
        Vector3 to = new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
        Run(target, args, t => target.transform.localScale = from + (to - from) * t);
    }

    /// <summary>Jolts the position by the given amount and brings it back within "time".</summary>
    public static void PunchPosition(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.position;
        Vector3 amount = new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0));
        Run(target, args, t => target.transform.position = from + amount * (float)Math.Sin(t * Math.PI));
    }

    static float Get(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    static void Run(GameObject target, Hashtable args, Action<float> apply)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.apply = apply;
        tween.duration = Get(args, "time", 1);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Math.Min(1, elapsed / duration);
        apply(t);
        if (t >= 1)
        {
            Destroy(this);
            if (args["oncomplete"] is string method)
            {
                (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(method);
            }
        }
    }
}
