/*
 * Keeps its GameObject across scene loads and starts GBridge in Start. Call logs incoming text and
 * puts it in GBridge's receive queue.
 */
using UnityEngine;

public class InitBridge : MonoBehaviour
{
    //初始协议桥
    void Start()
    {
        //dontdestroy存在该对象
        DontDestroyOnLoad(gameObject);
        GBridge.Init();
    }

    //用于日后收发信息
    public void Call(string data)
    {
        Debug.Log("call data:"+ data);
        // Messages are only queued here, and they are handled when a poller such as ADCore calls
        // GBridge.Get.
        GBridge.Call(data);
    }
}
