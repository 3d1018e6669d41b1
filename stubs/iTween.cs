// Stand-in for iTween, the tweening plug-in, which no package registry serves. Like the plug-in,
// a tween is a component on the tweened object: each frame, in scaled time, it eases the transform
// from where it stood when the tween began (after its delay) to the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack, easeOutElastic }
    public enum LoopType { none, loop, pingPong }

    string kind;
    Hashtable args;
    bool begun, paused;
    float elapsed, duration;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>islocal: the local position, else the world one.</summary>
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    /// <summary>Turns through the Euler angles as given: 1080 is three turns.</summary>
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

    public static void Pause(GameObject target)
    {
        foreach (iTween tween in target.components.FindAll(c => c is iTween))
            tween.paused = true;
    }

    public static void Resume(GameObject target)
    {
        foreach (iTween tween in target.components.FindAll(c => c is iTween))
            tween.paused = false;
    }

    /// <summary>The earlier tweens of the same kind keep running until this one begins.</summary>
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
    }

    void Update()
    {
        if (paused)
            return;
        // The ignoretimescale argument is never read, so a tween here always runs on scaled time,
        // which the plug-in allows to be turned off.
        elapsed += Time.deltaTime;
        if (!begun)
        {
            if (elapsed < Number("delay", 0))
                return;
            elapsed -= Number("delay", 0);
            begun = true;
            for (int i = gameObject.components.IndexOf(this) - 1; i >= 0; i--)
                if (gameObject.components[i] is iTween && ((iTween)gameObject.components[i]).kind == kind)
                    gameObject.components.RemoveAt(i);
            from = Value;
            to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
            duration = args.ContainsKey("speed") ? (to - from).magnitude / Number("speed", 1) : Number("time", 1);
        }
        LoopType loop = args["loopType"] is LoopType ? (LoopType)args["loopType"] : LoopType.none;
        if (loop == LoopType.none && elapsed >= duration)
        {
            Value = to;
            gameObject.components.Remove(this);
            // oncompleteparams is not read, so the message always goes without an argument, unlike
            // the plug-in, which passes that value.
            string message = args["oncomplete"] as string;
            if (message != null)
                ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
            return;
        }
        float legs = elapsed / duration, p = legs - (float)Math.Floor(legs);
        if (loop == LoopType.pingPong && (int)legs % 2 == 1)
            p = 1 - p;
        Value = from + (to - from) * Ease(p);
    }

    float Number(string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    float Ease(float p)
    {
        object type = args["easetype"] ?? args["easeType"];
        if (type is EaseType && (EaseType)type == EaseType.easeOutBack)
        {
            const float s = 1.70158f;
            p -= 1;
            return p * p * ((s + 1) * p + s) + 1;
        }
        if (type is EaseType && (EaseType)type == EaseType.easeOutElastic)
            return p <= 0 ? 0 : (float)(Math.Pow(2, -10 * p) * Math.Sin((p - 0.075) * 2 * Math.PI / 0.3) + 1);
        // Any other or missing ease type is linear here, while the plug-in's default ease is
        // easeOutExpo.
        return p;
    }

    bool Local { get { return args["islocal"] is bool && (bool)args["islocal"]; } }

    Vector3 Value
    {
        get
        {
            if (kind == "scale")
                return transform.localScale;
            // Rotation always uses world angles here and ignores islocal, which the plug-in's
            // RotateTo honours.
            if (kind == "rotate")
                return transform.eulerAngles;
            return Local ? transform.localPosition : transform.position;
        }
        set
        {
            if (kind == "scale")
                transform.localScale = value;
            else if (kind == "rotate")
                transform.eulerAngles = value;
            else if (Local)
                transform.localPosition = value;
            else
                transform.position = value;
        }
    }
}
