/*
 * Times a span of code with one shared static stopwatch: TimerStart restarts it, and TimerStop
 * stops it, logs the label with whole milliseconds and returns them.
 */
using UnityEngine;

public class GTest
{
    public static System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();

    public static void TimerStart(string str)
    {
        watch.Reset();
        watch.Start();
    }

    public static long TimerStop(string str)
    {
        watch.Stop();
        var ticks = watch.ElapsedMilliseconds;
        Debug.Log(string.Format("{0}:{1} ms", str, ticks));
        return ticks;
    }
}
