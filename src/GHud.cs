/*
 * Builds the HUD panels listed in Game.data.huds at Init and keeps them by name and in creation
 * order. Each panel is created from the resource "ui/" plus its name and gets its list index as
 * its sort order. Show creates a panel on demand, shows it and raises "msg_ui_fx". Refresh, on
 * C.msg_refresh_ui, refreshes only panels whose canvas is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 控件管理器
/// </summary>
public class GHud
{
    static Dictionary<string, HudBase> dic;                                         // 控件字典
    static List<HudBase> list;                                                      // 控件列表

    public static Camera camera;                                                    // UI摄像头

    /// <summary>
    /// 初始化
    /// </summary>
    static public void Init()
    {
        //获取标签为uicamera的摄像头
        camera = GameObject.FindGameObjectWithTag("uicamera").GetComponent<Camera>();

        List<string> uis = Game.data.huds;                                          // 游戏数据中的控件名列表

        int count = uis.Count;

        dic = new Dictionary<string, HudBase>(count);
        list = new List<HudBase>(count);

        GMsg.Add(C.msg_refresh_ui, Refresh);                                        // 监听刷新UI消息

        for (int i = 0; i < count; i++)                                             // 依次添加控件并设置层级
        {
            Add(uis[i]);
            // list is empty before this loop, so the panel just added sits at index i. A panel
            // added later by Show gets no SetOrder call.
            list[i].SetOrder(i);
        }
    }

    /// <summary>
    /// 添加UI控件
    /// </summary>
    /// <param name="name"></param>
    public static void Add(string name)
    {
        HudBase iHud = GRes.Inst<HudBase>("ui/" + name);                            // 实例化控件预制体
        iHud.name = name;
        iHud.Init();
        // A repeated name replaces the dictionary entry, but the list keeps both instances, so
        // Refresh reaches both.
        dic[name] = iHud;
        list.Add(iHud);
    }

    /// <summary>
    /// 刷新已显示的控件
    /// </summary>
    public static void Refresh()
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (!list[i].canvas.enabled) { continue; }                              // 跳过未显示的控件

            list[i].Refresh();
        }
    }

    /// <summary>
    /// 执行打开或关闭
    /// </summary>
    /// <param name="name"></param>
    /// <param name="state"></param>
    public static void Do(string name, string state)
    {
        // Any state other than "open" or "close" is ignored.
        switch (state)
        {
            case "open": Show(name); break;
            case "close": Close(name); break;
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="name">名字</param>
    public static void Show(string name)
    {
        if (!dic.ContainsKey(name)) { Add(name); }                                  // 不存在时先添加
        dic[name].Show();
        GMsg.Invoke("msg_ui_fx");
    }

    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="name"></param>
    public static void Close(string name)
    {
        // Close does not create panels, so an unknown name throws KeyNotFoundException.
        dic[name].Close();
    }
}
