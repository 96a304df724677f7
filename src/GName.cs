using System;
using UnityEngine;

public class GName
{
    /// <summary>
    /// Null until Set is called; Get throws before that.
    /// </summary>
    public static string[] names;

    public static void Init()
    {
    }

    public static string Get()
    {
        // Int Range excludes the upper bound, so idx always falls inside the array.
        var idx = UnityEngine.Random.Range(0, names.Length);
        return names[idx];
    }

    public static void Set(string name)
    {
        var txt = GRes.Load<TextAsset>(C.path_local + name).text;
        // Normalises Windows or old Mac line endings so Split on '\n' leaves no stray '\r'.
        if (txt.Contains("\r\n"))
        {
            txt = txt.Replace("\r\n", "\n");
        }
        else
        {
            txt = txt.Replace('\r', '\n');
        }
        // Empty lines, such as the one after a trailing newline, are no names.
        names = txt.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
    }
}
