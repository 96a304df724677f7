using UnityEngine;

//json管理器
public class GJson
{
    // 从json串生成对象
    public static T FromJson<T>(string data)
    {
        return JsonUtility.FromJson<T>(data);
    }

    /// <summary>
    /// 转成json串
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static string ToJson(object obj)
    {
        return JsonUtility.ToJson(obj);
    }

    /// <summary>
    /// 从资源路径加载json文件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="path"></param>
    /// <returns></returns>
    public static T FromRes<T>(string path)
    {
        // The path goes to GRes.Load; a missing asset fails when .text is read.
        return FromJson<T>(GRes.Load<TextAsset>(path).text);
    }
}
