using System.Collections.Generic;
using UnityEngine;

public class GBridge
{
    static Bridge bridge;

    public static void Init()
    {
#if UNITY_EDITOR
        bridge = new Bridge();
#elif UNITY_ANDROID
        bridge = new AndroidBridge();
#elif UNITY_IPHONE
        bridge = new IOSBridge();
#endif
        bridge.Init();
    }

    //发送消息到原生安卓IOS
    public static void Send(string data)
    {
        bridge.Send(data);
    }

    //原生安卓IOS调用unity方法,统一放入队列
    public static void Call(string data)
    {
        queue.Enqueue(data);
    }

    //获取消息
    static Queue<string> queue = new Queue<string>(10);
    public static string Get()
    {
        if (queue.Count > 0)
        {
            return queue.Dequeue();
        }
        return "";
    }
}
