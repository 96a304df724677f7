using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 多语言管理器
/// </summary>
public class GLocal
{
    //语言键值对
    public static Dictionary<string, string> dic;

    //初始化并为标签为local的对象绑定多语言组件
    public static void Init()
    {
        Set(GData.data.language);                               // 设置当前语言

        GameObject[] objs = GameObject.FindGameObjectsWithTag("local");         // 查找标签为local的对象
        int count = objs.Length;
        for (int i = 0; i < count; i++)
        {
            GameObject obj = objs[i];
            // Only the second character is checked: "tmp_" has 'm' and "txt_" has 'x', and any
            // other name gets no component.
            if (obj.name[1] == 'm')                                             // tmp_开头
            {
                obj.AddComponent<LocalTmp>().Init(obj.name.Replace("tmp_", ""));
            }
            else if (obj.name[1] == 'x')                                        // txt_开头
            {
                obj.AddComponent<LocalTxt>().Init(obj.name.Replace("txt_", ""));
            }
        }
    }

    /// <summary>
    /// 设置语言类型
    /// </summary>
    /// <param name="name"></param>
    public static void Set(string name)
    {
        // An empty language falls back to "zh".
        if (string.IsNullOrEmpty(name)) { name = "zh"; }            // 默认中文

        string data = GRes.Load<TextAsset>(C.path_local + name).text;// 加载语言文件

        //去掉没用的字符
        if (data.Contains("\r\n")) { data = data.Replace("\r\n", "\n"); }
        else { data = data.Replace('\r', '\n'); }

        //解析数据
        string[] lines = data.Split('\n');                          // 按行拆分
        int count = lines.Length;
        dic = new Dictionary<string, string>(count);
        for (int i = 0; i < count; i++)
        {
            // Only the first '=' splits, so a value may hold '='; lines with no '=' are skipped.
            string[] tWord = lines[i].Split(new[] { '=' }, 2);//按等号拆分键和值
            if (tWord.Length < 2) { continue; }
            // A repeated key keeps its last value.
            dic[tWord[0]] = tWord[1].Replace("#", "\n");            // #表示换行
        }
    }

    /// <summary>
    /// 获取翻译文字
    /// </summary>
    /// <returns></returns>
    public static string Get(string key)
    {
        string rs = "";
        // A missing key shows as "key_" plus the key, so missing texts can be seen on screen.
        if (!dic.TryGetValue(key, out rs)) { rs = "key_" + key; }
        return rs;
    }

    /// <summary>
    /// 获取翻译图片
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static Sprite GetImg(string key)
    {
        // Image names follow language_key, such as "en_title" for key "title".
        return GRes.Load<Sprite>(C.path_local + GData.data.language + "_" + key);//按当前语言加载图片
    }
}
