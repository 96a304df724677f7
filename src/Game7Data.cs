/*
 * Reads the data/Game7 JSON asset through GJson and copies its clickbase values into static
 * fields.
 */
using System;
using UnityEngine;

public class Game7Data
{
    [Serializable]
    private class Game7info
    {
        public Game7Base clickbase;
    }

    [Serializable]
    private class Game7Base
    {
        public int clickcount;
        public double clicktime;
    }

    /// <summary>
    /// These defaults of 20 and 0.3 hold until Init overwrites them with the values from
    /// data/Game7.
    /// </summary>
    public static int clickcount = 20;
    public static double clicktime = 0.3;

    public static void Init()
    {
        var path = "data/Game7";
        var asset = (TextAsset)Resources.Load(path);
        Game7info info = GJson.FromJson<Game7info>(asset.text);

        clickcount = info.clickbase.clickcount;
        clicktime = info.clickbase.clicktime;
    }
}
