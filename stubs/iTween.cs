// Stand-in for the iTween tween library: Hash, MoveTo and ScaleTo, tweening the world x/y or the
// scale x/y over scaled time, keys of any case, with delay and the pingPong loop.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    static readonly List<iTween> running = new List<iTween>();

    readonly GameObject target;
    readonly bool scale;
    readonly float?[] to = new float?[2];
    readonly float[] from = new float[2];
    readonly float time;
    readonly bool pingPong;
    float delay, elapsed;
    bool begun;

    static iTween() { Engine.Tick += Step; }

    iTween(GameObject target, bool scale, Hashtable args)
    {
        this.target = target;
        this.scale = scale;
        to[0] = Number(args, "x");
        to[1] = Number(args, "y");
        time = Number(args, "time") ?? 1f;
        delay = Number(args, "delay") ?? 0f;
        pingPong = string.Equals(args["looptype"] as string, "pingPong", StringComparison.OrdinalIgnoreCase);
    }

    static float? Number(Hashtable args, string key) => args[key] == null ? null : Convert.ToSingle(args[key]);

    /// <summary>Key, value, key, value...; the keys are matched whatever their case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Moves the world x and/or y given; the other axis stays.</summary>
    public static void MoveTo(GameObject target, Hashtable args) => Add(new iTween(target, false, args));

    /// <summary>Scales x and/or y to the values given.</summary>
    public static void ScaleTo(GameObject target, Hashtable args) => Add(new iTween(target, true, args));

    /// <summary>A new tween takes over the axes it sets from older ones of its kind.</summary>
    static void Add(iTween tween)
    {
        foreach (iTween old in running)
            if (old.target == tween.target && old.scale == tween.scale)
                for (int axis = 0; axis < 2; axis++)
                    if (tween.to[axis] != null) old.to[axis] = null;
        running.RemoveAll(t => t.to[0] == null && t.to[1] == null);
        running.Add(tween);
    }

    Vector3 Value
    {
        get => scale ? target.transform.localScale : target.transform.position;
        set { if (scale) target.transform.localScale = value; else target.transform.position = value; }
    }

    static void Step(float dt)
    {
        running.RemoveAll(t => !t.target);
        foreach (iTween t in running.ToArray()) t.Advance(dt);
    }

    void Advance(float dt)
    {
        if (delay > 0) { delay -= dt; if (delay > 0) return; dt = -delay; }
        if (!begun)
        {
            begun = true;
            from[0] = Value.x;
            from[1] = Value.y;
        }
        elapsed += dt;
        float k;
        if (pingPong) k = Mathf.PingPong(elapsed / time, 1);
        else k = Math.Min(1, time > 0 ? elapsed / time : 1);
        Vector3 v = Value;
        if (to[0] != null) v.x = k >= 1 ? to[0].Value : from[0] + (to[0].Value - from[0]) * k;
        if (to[1] != null) v.y = k >= 1 ? to[1].Value : from[1] + (to[1].Value - from[1]) * k;
        Value = v;
        if (!pingPong && k >= 1) running.Remove(this);
    }
}
