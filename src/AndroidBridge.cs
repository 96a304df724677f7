/*
 * Android bridge that finds the current Unity activity and calls its SendMsg method with each
 * outgoing string. Init must run before Send because jo is only set there. Call only logs the
 * data.
 */
using UnityEngine;

public class AndroidBridge : Bridge
{
    static AndroidJavaClass jc;
    static AndroidJavaObject jo;

    public override void Init()
    {
        Debug.Log("init android bridge.");
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public override void Send(string data)
    {
        jo.Call("SendMsg", data);
    }

    public override void Call(string data)
    {
        Debug.Log("call data:" + data);
    }
}
