/*
 * Keeps named formulas and a table of float parameters. Init turns each configured formula into
 * reverse Polish form with GNRP.ToNRP, sets every configured parameter to 0 and listens for
 * "clear_game_data". Set and Get write and read parameters. Calculate evaluates a stored formula
 * through GNRP.Calculate. Init must run before any other call.
 */
using System.Collections.Generic;
using UnityEngine;

//公式管理器
public class GFun
{

    //公式集合
    static Dictionary<string, NRPFun> funs;

    //参数集合
    public static Dictionary<string, float> dic;

    //公式管理器
    public static void Init()
    {
        GameData c = Game.data;                                                           //获取游戏数据

        //公式
        List<FunModel> vars = c.funs;                                                     //公式配置
        int count = vars.Count;                                                           //公式数量
        funs = new Dictionary<string, NRPFun>(count);

        for (int i = 0; i < count; i++)
        {
            FunModel m = vars[i];
            // If two formulas share a name, the later one replaces the earlier.
            funs[m.name] = GNRP.ToNRP(m.fun);                                             //将公式转为逆波兰式
        }

        //参数管理器 字典集合
        count = c.parameter.Count;                                                        //参数数量
        dic = new Dictionary<string, float>(count);
        for (int i = 0; i < count; i++)
        {
            // Duplicate parameter names collapse into one entry.
            dic[c.parameter[i]] = 0;                                                      //参数初始值为0
        }

        GMsg.Add("clear_game_data", Clear);
    }

    /// <summary>
    /// 设置参数
    /// </summary>
    /// <param name="key">输入需要监控的参数</param>
    /// <param name="value">输入参数值</param>
    public static void Set(string key, float value)
    {
        // Set also adds keys that are not in the config, and Clear does not reset those keys.
        dic[key] = value;
    }

    public static void Clear()
    {
        int count = Game.data.parameter.Count;
        for (int i = 0; i < count; i++) { dic[Game.data.parameter[i]] = 0; }
    }

    /// <summary>
    /// 获取参数
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static float Get(string key)
    {
        if (dic.ContainsKey(key))                                                     //字典集合是否包含了键
        {
            return dic[key];
        }
        // An unknown key logs an error and reads as 0.
        Debug.LogError("GFun can not bind key:" + key);
        return 0;
    }

    /// <summary>
    /// 公式计算
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static float Calculate(string key)
    {
        // An unknown formula name throws KeyNotFoundException, because the indexer is used here.
        return GNRP.Calculate(funs[key]);                                             //返回公式计算值
    }
}
