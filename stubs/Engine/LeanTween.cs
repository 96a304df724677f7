// Stand-in for the LeanTween tweening package: values move linearly over frames, delayed calls
// fire, onComplete runs at the end, and ping-pong loops go back and forth until their object goes.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    public Action onComplete;
    internal float delay, time, elapsed;
    internal bool pingPong, started, back;
    internal GameObject target;
    internal Func<float> get;
    internal Action<float> set;
    internal float from, to;
    internal Vector3 from3, to3;
    internal bool vector;

    public LTDescr setLoopPingPong() { pingPong = true; return this; }

    /// <summary>Moves the tween on by dt; false once it is over.</summary>
    internal bool Step(float dt)
    {
        if (target != null && !target) return false;
        if (delay > 0) { delay -= dt; if (delay > 1e-5f) return true; dt = -delay; delay = 0; }
        if (!started)
        {
            started = true;
            if (vector) from3 = target.transform.position; else if (get != null) from = get();
        }
        elapsed += dt;
        float t = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
        float k = back ? 1 - t : t;
        if (vector) target.transform.position = Vector3.Lerp(from3, to3, k);
        else set?.Invoke(from + (to - from) * k);
        if (t < 1) return true;
        if (pingPong) { back = !back; elapsed = 0; return true; }
        onComplete?.Invoke();
        return false;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static bool hooked;

    internal static void Clear() => tweens.Clear();

    static LTDescr Add(LTDescr d)
    {
        if (!hooked) { hooked = true; Engine.OnFrame += Update; }
        tweens.Add(d);
        return d;
    }

    static void Update()
    {
        foreach (var d in tweens.ToArray())
            if (!d.Step(Time.deltaTime)) tweens.Remove(d);
    }

    public static LTDescr delayedCall(float delay, Action call) => Add(new LTDescr { delay = delay, time = 0, onComplete = call });

    static LTDescr Local(GameObject go, int axis, float to, float time) => Add(new LTDescr
    {
        target = go, time = time, to = to,
        get = () => go.transform.localPosition[axis],
        set = v => { var p = go.transform.localPosition; p[axis] = v; go.transform.localPosition = p; }
    });
    public static LTDescr moveLocalX(GameObject go, float to, float time) => Local(go, 0, to, time);
    public static LTDescr moveLocalY(GameObject go, float to, float time) => Local(go, 1, to, time);
    public static LTDescr moveLocalZ(GameObject go, float to, float time) => Local(go, 2, to, time);
    public static LTDescr move(GameObject go, Vector3 to, float time) => Add(new LTDescr { target = go, time = time, to3 = to, vector = true });
    public static LTDescr alphaCanvas(CanvasGroup g, float to, float time) => Add(new LTDescr
    {
        target = g.gameObject, time = time, to = to, get = () => g.alpha, set = v => g.alpha = v
    });
}
