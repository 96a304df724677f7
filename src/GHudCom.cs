/*
 * Maps child object names to factories that add a HudComBase component. Bind walks a HUD's direct
 * children, adds the matching component to each child whose name is in the table and passes the
 * list to GAttri.Bind. It then returns the list. The static constructor fills the table before the
 * first use of the class.
 */
using System.Collections.Generic;
using UnityEngine;

//控件管理器
public class GHudCom
{
    // 子节点名字对应的组件创建方法
    public static Dictionary<string, HudDelegate> dic;

    //绑定选项
    public static List<HudComBase> Bind(HudBase hud)
    {
        List<HudComBase> tList = new List<HudComBase>(10);

        //遍历子节点，按名字添加组件
        foreach (Transform i in hud.transform)
        {
            if (dic.ContainsKey(i.name))
            {
                // Each call to Bind adds new components, so binding the same HUD twice gives each
                // child a second copy.
                tList.Add(dic[i.name](i.gameObject));
            }
        }

        //绑定属性
        GAttri.Bind(tList, hud);
        return tList;
    }

    //注册子节点名字对应的组件
    static GHudCom()
    {
        // A new child name only gets a component after an entry for it is added here.
        dic = new Dictionary<string, HudDelegate>() { 

			{ "scv_games",              (obj)=> obj.AddComponent<ScvGame>() },
			{ "scv_head",               (obj)=> obj.AddComponent<ScvHead>() },
			{ "scv_shop",               (obj)=> obj.AddComponent<ScvShop>() },
			{ "grp_setplayer",          (obj)=> obj.AddComponent<GrpPlayer>() },
			{ "grp_playerscore0",       (obj)=> obj.AddComponent<GrpPlayerScore0>() },
			{ "grp_playerscore1",       (obj)=> obj.AddComponent<GrpPlayerScore1>() },
			{ "grp_player_result",      (obj)=> obj.AddComponent<GrpResult>() },
			{ "drp_settings",           (obj)=> obj.AddComponent<DropBase>() },
			{ "anim_countdown",         (obj)=> obj.AddComponent<AniUIBase>() },
            { "grp_punishshow",       (obj)=> obj.AddComponent<GrpPunishShow>() },
            { "grp_punishselectshow", (obj)=> obj.AddComponent<GrpPunishSelectShow>() },
            { "grp_playersshow",      (obj)=> obj.AddComponent<GrpPlayersShow>() },
            { "grp_playerselect",     (obj)=> obj.AddComponent<GrpPlayerSelect>() },
        };
    }

    /// <summary>
    /// 控件管理委托 传入一个游戏对象，并返回添加的控件组件
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public delegate HudComBase HudDelegate(GameObject obj);
}
