// Stand-in for the iTween plug-in, not its code: MoveTo and ScaleTo, the forms and ease types the
// game's scripts use. A tween moves (world position) or scales (local scale) its object a little
// each frame over its time; a new tween of the same kind on the same object replaces the running one.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeInQuad, easeOutExpo, easeInOutExpo, easeOutBounce }

    static readonly List<iTween> running = new List<iTween>();

    readonly GameObject target;
    readonly bool scale;
    readonly Vector3 from, to;
    readonly float duration;
    readonly EaseType ease;
    float elapsed;

    iTween(GameObject target, bool scale, Vector3 to, float duration, EaseType ease)
    {
        this.target = target;
        this.scale = scale;
        from = scale ? target.transform.localScale : target.transform.position;
        this.to = to;
        this.duration = duration;
        this.ease = ease;
    }

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // Without a time a tween takes 1 s; without an ease type it eases out exponentially.
    public static void MoveTo(GameObject target, Vector3 position, float time) { Begin(target, false, position, time, EaseType.easeOutExpo); }
    /// <summary>
    /// Keys other than position, time and easetype, such as delay or oncomplete, are ignored here,
    /// unlike iTween, which acts on them; position must be a Vector3, whereas iTween also takes a
    /// Transform.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args) { Begin(target, false, (Vector3)args["position"], TimeOf(args), EaseOf(args)); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { Begin(target, true, scale, time, EaseType.easeOutExpo); }
    public static void ScaleTo(GameObject target, Hashtable args) { Begin(target, true, (Vector3)args["scale"], TimeOf(args), EaseOf(args)); }

    static float TimeOf(Hashtable args) { return args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f; }
    /// <summary>
    /// Only an EaseType value works here; a name given as a string fails the cast, unlike iTween,
    /// which also takes the ease type by name.
    /// </summary>
    static EaseType EaseOf(Hashtable args) { return args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo; }

    static void Begin(GameObject target, bool scale, Vector3 to, float time, EaseType ease)
    {
        running.RemoveAll(t => t.target == target && t.scale == scale);
        running.Add(new iTween(target, scale, to, time, ease));
    }

    internal static void Clear() { running.Clear(); }

    internal static void Tick(float deltaTime)
    {
        foreach (iTween tween in running.ToArray())
        {
            if (tween.target == null)
            {
                running.Remove(tween);
                continue;
            }
            if (!tween.target.activeInHierarchy) continue;
            tween.elapsed += deltaTime;
            float p = tween.duration <= 0 ? 1 : Math.Min(1, tween.elapsed / tween.duration);
            Vector3 value = Vector3.LerpUnclamped(tween.from, tween.to, Ease(tween.ease, p));
            if (tween.scale) tween.target.transform.localScale = value; else tween.target.transform.position = value;
            if (p >= 1) running.Remove(tween);
        }
    }

    static float Ease(EaseType ease, float p)
    {
        switch (ease)
        {
            case EaseType.easeInQuad: return p * p;
            case EaseType.easeOutExpo: return p >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * p);
            case EaseType.easeInOutExpo:
                if (p <= 0 || p >= 1) return p <= 0 ? 0 : 1;
                return p < 0.5f ? (float)Math.Pow(2, 20 * p - 10) / 2 : (2 - (float)Math.Pow(2, -20 * p + 10)) / 2;
            case EaseType.easeOutBounce:
                if (p < 1 / 2.75f) return 7.5625f * p * p;
                if (p < 2 / 2.75f) { p -= 1.5f / 2.75f; return 7.5625f * p * p + 0.75f; }
                if (p < 2.5f / 2.75f) { p -= 2.25f / 2.75f; return 7.5625f * p * p + 0.9375f; }
                p -= 2.625f / 2.75f;
                return 7.5625f * p * p + 0.984375f;
            default: return p;
        }
    }
}
