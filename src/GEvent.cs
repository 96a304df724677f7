/*
 * Maps button names to actions. Init builds a table of built-in actions keyed by state, then walks
 * the configured button events. An event with no state pushes its msg as a flow step. Any other
 * event takes the built-in action named by its state, when one exists, and is also recorded in
 * dicEvent. Bind adds a BtnEvent to every button under a HUD whose name, with btn_ removed, has an
 * action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GEvent
{
    static Dictionary<string, Action> dic;
    static Dictionary<string, BtnEventModel> dicEvent;
    static string curName;
    /// <summary>
    /// 初始化它
    /// </summary>
    public static void Init()
    {
        var dict = new Dictionary<string, Action>();
        dict.Add("next", GameFlow.Next);
        dict.Add("back", GameFlow.Back);
        dict.Add("root", GameFlow.Root);
        dict.Add("backstateroot", GameFlow.BackStateRoot);
        dict.Add("random", delegate ()
        {
            // The int overload of Random.Range excludes its upper bound, so this picks a state
            // from 1 to Count - 1 and never picks 0.
            GameFlow.Go(UnityEngine.Random.Range(1, Game.data.states.Count), 0);
        });
        dict.Add("pay", delegate ()
        {
            GData.BuyShop();
            GameFlow.Back();
            GHud.Show("getpanel");
        });

        //免费获得看广告
        dict.Add("payfree", delegate ()
        {
            GData.BuyShopFree();
            GameFlow.Back();
            GHud.Show("getpanel");
        });

        dict.Add("cancel", delegate ()
        {
            GameFlow.Back();
        });
        dict.Add("close_get", delegate ()
        {
            GHud.Close("getpanel");
        });

        //游戏结束后操作
        dict.Add("game_reward", delegate ()
        {
            GData.UpdateCoin(GData.GetReward());
            GameFlow.Back();
            GameFlow.Push("getcoin");
        });
        dict.Add("gamelist", delegate ()
        {
            GameFlow.Go(0, 1);

            Game.CaculatePunish();
            GMsg.Invoke("ad_intersitial");
        });
        dict.Add("age", delegate ()
        {
            GameFlow.Push("age");
        });
        dict.Add("private", delegate ()
        {
            Application.OpenURL(C.config.private_url);
        });
        dict.Add("ad_reward", delegate ()
        {
            // curName was set by Run just before this call. The lookup only succeeds for events
            // that have a state, since only those are stored in dicEvent.
            UnionADCore.Instance.m_CurADEvent = dicEvent[curName].ad_event;
            GMsg.Invoke("ad_reward");
        });

        List<BtnEventModel> list = Game.data.btn_events;
        int count = list.Count;
        dic = new Dictionary<string, Action>(count);
        dicEvent = new Dictionary<string, BtnEventModel>(count);
        for (int i = 0; i < count; i++)
        {
            BtnEventModel evt = list[i];
            if (string.IsNullOrEmpty(evt.state))
            {
                //特殊处理
                dic[evt.name] = delegate ()
                {
                    // evt is declared inside the loop body, so each closure captures its own
                    // event.
                    GameFlow.Push(evt.msg);
                };
            }
            else
            {
                if (dict.ContainsKey(evt.state))
                {
                    dic[evt.name] = dict[evt.state];
                }
                // Events are recorded here even when no built-in action matches their state.
                // IsTrue still consults them, while dic has no entry for them.
                dicEvent[evt.name] = evt;
            }
        }
    }
    public static void Run(string name)
    {
        curName = name;
        dic[name]();
    }

    public static bool IsTrue(string name)
    {
        if (dicEvent.ContainsKey(name))
        {
            return dicEvent[name].IsTrue();
        }
        return true;
    }

    public static void Bind(HudBase hud)
    {
        Button[] btns = hud.GetComponentsInChildren<Button>(true);
        for (int i = 0, imax = btns.Length; i < imax; i++)
        {
            string name = btns[i].name.Replace("btn_", "");
            if (dic.ContainsKey(name))
            {
                BtnEvent evt = btns[i].gameObject.AddComponent<BtnEvent>();
                hud.coms.ls.Add(evt);
            }
        }
    }
}
