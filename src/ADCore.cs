/*
 * Queues advertising requests and relays them to the native side through GBridge, one message per
 * Update call. GMsg events such as "ad_video" call Add, which puts an Init request ahead of any
 * other request until isInit is set. Update sends the oldest queued request name with
 * GBridge.Send. It then reads at most one reply from GBridge.Get and raises it on GMsg as "msg_"
 * plus the reply. The "msg_init_success" event sets isInit through init_success.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 广告接口
/// </summary>
public class ADCore
{
    public static bool isInit = false;
    public static bool isCheck = true;
    public static AdMsg curMsg = AdMsg.none;

    public static Queue<AdMsg> queue = new Queue<AdMsg>(10);
    public static int cur_try;
    public static int random_num;

    public static List<System.Action> actions;

    //协议格式
    //1、 init                            应用初始化
    //2、 interstitial                    插屏
    //3、 video                           视频
    //4、 incentive                       激励
    public static void Init()
    {
        GMsg.Add("ad_init", () =>
        {
            Add(AdMsg.Init);
        });

        GMsg.Add("ad_incentive", () =>
        {
            Add(AdMsg.ShowIncentiveAd);
        });

        GMsg.Add("ad_video", () =>
        {
            Add(AdMsg.ShowVideoAd);
        });

        GMsg.Add("ad_interstitial", () =>
        {
            Add(AdMsg.ShowInterstitialAd);
        });

        // Both random handlers share one random_num counter, so video and interstitial calls count
        // down together.
        GMsg.Add("ad_random_video", RandomVideo);
        GMsg.Add("ad_random_interstitial", RandomInterstitial);

        GMsg.Add("msg_init_success", init_success);

        actions = new List<System.Action>() {
            none,
            init_success,
            init_fail,
            ad_complete,
            ad_show,
            ad_fail,
            ad_reward,
            ad_skip,
            ad_click,
            ad_close
        };

        // This runs after the listeners are registered, so the first queued message is always an
        // Init request.
        Add(AdMsg.Init);
    }

    static void RandomVideo()
    {
        // A rolled value n lets n calls pass silently. Example: random_num 2 gives 1 and 0 with no
        // ad, and the third call reaches -1, shows an ad and rolls again. It starts at 0, so the
        // first call shows an ad at once.
        random_num--;
        if (random_num < 0)
        {
            random_num = Random.Range(Game.data.ads.random_min, Game.data.ads.random_max);
            Add(AdMsg.ShowVideoAd);
        }
    }

    static void RandomInterstitial()
    {
        random_num--;
        if (random_num < 0)
        {
            random_num = Random.Range(Game.data.ads.random_min, Game.data.ads.random_max);
            Add(AdMsg.ShowInterstitialAd);
        }
    }

    static void Add(AdMsg msg)
    {
        if (msg != AdMsg.Init)
        {
            // Every request made before init success adds its own Init. For example, two requests
            // give Init, video, Init, interstitial.
            if (!isInit) { queue.Enqueue(AdMsg.Init); }
        }
        queue.Enqueue(msg);
    }

    public static void Update()
    {
        CheckU2P();
        CheckP2U();
    }

    //检查发送互联消息
    static void CheckU2P()
    {
        if (queue.Count > 0)
        {
            // The enum name, such as "ShowVideoAd", is the text that reaches the native side.
            GBridge.Send(queue.Dequeue().ToString());
        }
    }

    //检查接受包内消息
    static void CheckP2U()
    {
        string msg = GBridge.Get();
        // An empty string from Get means no reply is waiting.
        if (msg.Length > 0)
        {
            GMsg.Invoke("msg_" + msg);
        }
    }

    //-------------------------------------------------------------------------------------------
    //响应函数

    static void none() { }
    static void init_success() { isInit = true; }
    static void init_fail() { }
    static void ad_complete() { }
    static void ad_show() { }
    static void ad_fail() { }
    static void ad_reward() { }
    static void ad_skip() { }
    static void ad_click() { }
    static void ad_close() { }
    //-------------------------------------------------------------------------------------------
}
