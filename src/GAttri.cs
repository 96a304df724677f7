/*
 * Maps UI element names to getters that read live values from the game state, and attaches a
 * binding component to each matching element of a HUD. Bind scans every descendant of four
 * component types, inactive ones included, and adds one binding per element whose name is a key,
 * collecting them into the caller's list. Get then evaluates the getter on demand, so each value
 * is recomputed on every call and never cached.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public	class GAttri
{
    /// <summary>
    /// Getters return object so one table can serve text, numbers, sprites and lists; Get&lt;T&gt;
    /// casts the result for the caller.
    /// </summary>
    public delegate object ActionAttri();
    /// <summary>
    /// Keys are the exact GameObject names used in the HUD; 10 is only the initial capacity, and
    /// the table grows to hold every entry.
    /// </summary>
    public static Dictionary<string, ActionAttri> dic = new Dictionary<string, ActionAttri>(10)
    {
        {
            "txt_coin", () => {
                return GData.data.coin;
            }
        },
        {
            "txt_reward_value", () => {
            return string.Format("+{0}",GData.GetReward());
        }
        },
        {
            "txt_game_reward_value", () => {
            return string.Format("+{0}",C.config.game_reward);
        }
        },
        {
            "txt_game_reward_multiple_value", () => {
            // The multiple is followed by a literal "00%", so a multiple of 2 reads "X200%".
            return string.Format("X{0}00%", C.config.game_reward_multiple);
        }
        },
        {
            "txt_offline_reward_value", () => {
            return string.Format("+{0}",GData.offline_reward);
        }
        },
        {
            "txt_offline_reward_multiple_value", () => {
             return string.Format("X{0}00%", C.config.offline_reward_multiple);
        }
        },
        {
            "txt_ad_video_reward", () => {
            return string.Format("+{0}",C.config.ad_video_reward);
        }        
        },
        {
            "inp_language", () => {
            // A fresh two-item list is built on each call.
            List<string> list = new List<string>(2);
            list.Add("Chinese");
            list.Add("English");
            return list;
        }
        },
        {
            "img_game_icon", () => {
                return GameFlow.GameIcon;
        }
        },
        {
            "txt_game_name", () => {
            return GameFlow.GameName;
        }
        },
        {
            "txt_game_rule", () => {
            return GameFlow.GameRule;
        }
        },
        {
            "txt_select_name", () => {
            // The localisation key is built from the selected head index, so head 3 looks up
            // "head3".
            return GLocal.Get(string.Format("head{0}",GData.select_head));
        }
        },
        {
            "txt_select_coin", () => {
            return Game.data.shop[GData.select_head].coin;
        }
        },
        {
            "img_select_head", () => {
                return GRes.Load<Sprite>(string.Format("head/ui_head{0}", GData.select_head));
        }
        },
        {
            "spi_select_head", () => {
            return GHead.Get(GData.select_head);
        }
        },
        {
            "spi_logo", () => {
            return GHead.GetLogo(GData.data.language);
        }
        },
        {
            "txt_select_video", () => {
            // Shows videos watched over videos required, where the required count is the shop
            // entry's coin value: 2 watched for a cost of 5 reads "2/5".
            return string.Format("{0}/{1}", GData.GetHeadVideoTimes(GData.select_head), GData.select_head_video);
        }
        },
        {
            "order_count", () => {
            return GData.data.players.Count;
        }
        },
        {
            "min_room_num", () => {
            return C.min_room_num;
        }
        },
        {
            "select_coin", () => {
            return Game.data.shop[GData.select_head].coin;
        }
        },
        {
            "coin", () => {
            return GData.data.coin;
        }
        },
        {
            "img_punish_select", () => {
            return GRes.Load<Sprite>(C.path_punish + Game.SelectPunish[0]);
        }
        },
        {
            "txt_punish_select_name", () => {
            return GLocal.Get("punish" + Game.SelectPunish);
        }
        },
        {
            "txt_punish_select_info", () => {
            return GLocal.Get("punishinfo" + Game.SelectPunish);
        }
        },
        {
            "txt_tipwords", () => {
            // A null tip falls back to an empty key, so the lookup never receives null.
            return GLocal.Get(GData.cur_tips ?? "");
        }
        }
    };


    /// <summary>
    /// Returns default(T) when the key is missing or its getter returns null; a value of another
    /// type makes the cast throw, and a boxed int only unboxes when T is exactly int.
    /// </summary>
    public static T Get<T>(string key)
    {
        object o = Get(key);
        if (o != null)
            return (T)o;
        return default(T);
    }

    public static object Get(string key)
    {
        // A missing key is logged as an error and yields null instead of throwing.
        if (!dic.ContainsKey(key))
        {
            Debug.LogError("can not find attribute:" + key);
            return null;
        }
        return dic[key]();
    }


    /// <summary>
    /// Only the element name decides binding. Each run adds a new component to every matching
    /// element, and ls receives them grouped as TMP text, legacy Text, Image, then Spine graphics.
    /// </summary>
    public static void Bind(List<HudComBase> ls, HudBase hud)
    {
        var list = hud.GetComponentsInChildren<TextMeshProUGUI>(true);
        var size = list.Length;
        for (int i = 0; i < size; i++)
        {
            var key = list[i].name;
            if (dic.ContainsKey(key))
            {
                var a = list[i].gameObject.AddComponent<TmpBase>();
                ls.Add(a);
            }
        }

        var list1 = hud.GetComponentsInChildren<Text>(true);

        size = list1.Length;
        for (int i = 0; i < size; i++)
        {
            var key = list1[i].name;
            if (dic.ContainsKey(key))
            {
                var a = list1[i].gameObject.AddComponent<TxtBase>();
                ls.Add(a);
            }
        }

        var list2 = hud.GetComponentsInChildren<Image>(true);
        size = list2.Length;
        for (int i = 0; i < size; i++)
        {
            var key = list2[i].name;
            if (dic.ContainsKey(key))
            {
                var a = list2[i].gameObject.AddComponent<ImgBase>();
                ls.Add(a);
            }
        }

        var listSpi = hud.GetComponentsInChildren<SkeletonGraphic>(true);
        size = listSpi.Length;

        for(int i =0; i < size; i++)
        {
            var key = listSpi[i].name;
            // Spine elements may carry a suffix after '@', so an element named "spi_logo@ui" is
            // bound under "spi_logo".
            key = key.Split('@')[0];
            if (dic.ContainsKey(key))
            {
                var a = listSpi[i].gameObject.AddComponent<SpiBase>();
                ls.Add(a);
            }
        }
    }
}
