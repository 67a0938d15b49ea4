// Replacement for the iTween animation library, written from the game's calls: MoveTo, ScaleTo,
// ColorTo and ShakePosition tween the object in scaled time, after the delay, with the ease given
// (linear where none is). A new tween replaces the running one of its kind on the object; one the
// same as a tween of its kind still there (same arguments, value by value) is dropped, and that tween
// runs on to its end. On completion "oncomplete" is sent with "oncompleteparams" to
// "oncompletetarget", else to the tweened object, through SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInOutQuad,
        easeOutBounce
    }

    enum Kind
    {
        Move,
        Scale,
        Color,
        Shake
    }

    Kind kind;
    Hashtable args;
    float time, delay, elapsed;
    bool running;
    EaseType ease;
    Vector3 from;
    readonly List<KeyValuePair<Material, Color>> colorsFrom = new List<KeyValuePair<Material, Color>>();

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, Kind.Color, args); }

    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        Launch(target, Kind.Shake, Hash("amount", amount, "time", time));
    }

    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        // One the same as a tween of its kind still there is dropped: that one runs on to its oncomplete.
        foreach (iTween other in target.GetComponents<iTween>())
            if (other.kind == kind && other.enabled && Same(other.args, args))
                return;
        // A new tween replaces the running one of its kind on the object, which sends no oncomplete.
        foreach (iTween other in target.GetComponents<iTween>())
            if (other.kind == kind && other.running)
            {
                other.enabled = false;
                Destroy(other);
            }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        tween.ease = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
    }

    static bool Same(Hashtable a, Hashtable b)
    {
        if (a.Count != b.Count)
            return false;
        foreach (DictionaryEntry entry in a)
            if (!b.Contains(entry.Key) || !Equals(entry.Value, b[entry.Key]))
                return false;
        return true;
    }

    bool Local { get { return args.Contains("islocal") && (bool)args["islocal"]; } }

    void Update()
    {
        if (!running)
        {
            elapsed += Time.deltaTime;
            if (elapsed < delay)
                return;
            running = true;
            elapsed = 0f;
            from = kind == Kind.Scale ? transform.localScale : Local ? transform.localPosition : transform.position;
            foreach (Renderer r in GetComponentsInChildren<Renderer>())
                foreach (Material m in r.materials)
                    colorsFrom.Add(new KeyValuePair<Material, Color>(m, m.color));
        }
        else
            elapsed += Time.deltaTime;
        float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        Apply(Ease(ease, t), t >= 1f);
        if (t >= 1f)
        {
            enabled = false;
            Destroy(this);
            if (args.Contains("oncomplete"))
            {
                GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
                if (target)
                    target.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
            }
        }
    }

    void Apply(float e, bool done)
    {
        switch (kind)
        {
            case Kind.Move:
                Vector3 p = Vector3.LerpUnclamped(from, (Vector3)args["position"], e);
                if (Local)
                    transform.localPosition = p;
                else
                    transform.position = p;
                break;
            case Kind.Scale:
                transform.localScale = Vector3.LerpUnclamped(from, (Vector3)args["scale"], e);
                break;
            case Kind.Color:
                foreach (var pair in colorsFrom)
                    pair.Key.color = Color.Lerp(pair.Value, (Color)args["color"], e);
                break;
            case Kind.Shake:
                // Shakes less as it goes, then puts the object back where it was.
                Vector3 amount = (Vector3)args["amount"] * (1f - e);
                transform.position = done ? from : from + new Vector3(amount.x * Swing(), amount.y * Swing(), amount.z * Swing());
                break;
        }
    }

    static float Swing()
    {
        return UnityEngine.Random.Range(-1f, 1f);
    }

    static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.easeInOutQuad:
                return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
            case EaseType.easeOutBounce:
                if (t < 1f / 2.75f)
                    return 7.5625f * t * t;
                if (t < 2f / 2.75f)
                    return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
                if (t < 2.5f / 2.75f)
                    return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
                return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
            default:
                return t;
        }
    }
}
