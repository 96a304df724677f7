/*
 * Static holder for shared configuration, resource paths, message names and the player colour
 * table. Callers join the paths with an index or name, such as path_head plus a head number. Init
 * must run after Game.data is loaded and before anything reads colors.
 */
using System.Collections.Generic;
using UnityEngine;

public class C
{
    /// <summary>
    /// Panels and actors read their counts and limits from here, such as total_player, so it must
    /// be assigned before they run.
    /// </summary>
    public static Base config;
    /// <summary>
    /// 玩家在房间里最少人数
    /// </summary>
    public static readonly int min_room_num = 2;

    public static readonly string path_box = "obj/box";

    /// <summary>
    /// 角色头图加载路径
    /// </summary>
    public static readonly string path_head = "head/ui_head";
    /// <summary>
    /// 惩罚表情加载路径
    /// </summary>
    public static readonly string path_punishsm = "punish/img_punishsm_";
    /// <summary>
    /// 惩罚图片加载路径
    /// </summary>
    public static readonly string path_punish = "punish/img_punish";
    /// <summary>
    /// 游戏选择列表图标加载路径
    /// </summary>
    public static readonly string path_game_icon = "icongame/game";

    /// <summary>
    /// 游戏数据路径
    /// </summary>
    public static readonly string path_game_data = "data/Gamedata";
    /// <summary>
    /// 模块列表数据路径
    /// </summary>
    public static readonly string path_player_list = "data/PlayerList";
    /// <summary>
    /// 游戏选择列表面板数据路径
    /// </summary>
    public static readonly string path_scroll = "scv_view/Viewport/Content";

    public static readonly string path_group_player = "group_player";

    public static readonly string path_group_select_head = "group_select_head";

    public static readonly string path_local = "local/";

    public static readonly string msg_refresh_ui = "msg_refresh_ui";

    public static readonly string msg_relocal = "msg_relocal";
    public static readonly string msg_attri = "msg_attri";

    /// <summary>
    /// msg_update_energy is sent with a Vector3 payload and is handled by Room2Panel.UpdateEnergy.
    /// </summary>
    public static readonly string msg_update_energy = "msg_update_energy";

    //Sfx
    public static readonly string sfx_btn = "sfx_btn0";
    public static readonly string sfx_drop = "sfx_drop";



    public static List<Color> colors;
    public static void Init()
    {
        List<string> clist = Game.data.colors;
        int cnum = clist.Count;
        colors = new List<Color>(cnum);
        for (int i = 0; i < cnum; i++)
        {
            Color c = Color.white;
            // A string that fails to parse is logged and skipped, so the list can come out shorter
            // than the source and later colours shift down one index.
            if (!ColorUtility.TryParseHtmlString(clist[i], out c))
            {
                Debug.LogError("error init color:" + clist[i]);
                continue;
            }
            colors.Add(c);
        }
    }

    public static List<float> boxesY = new List<float>() { 1, 1, 1, 0.7f };
}
