/*
 * Reads the data/Game5 JSON asset through GJson and copies its snowballbase values into static
 * fields. Init must run before those fields are read.
 */
using UnityEngine;
using System;

public class Game5Data
{
    [Serializable]
    private class Game5info
    {
        public Game5Base snowballbase;
    }

    [Serializable]
    private class Game5Base
    {
        public int minball;
        public double delaytime;
        public int mathf_k;
        public double mathf_r;
    }

    public static int minball;
    public static float delaytime;
    public static int mathf_k;
    public static double mathf_r;

    public static void Init()
    {
        var path = "data/Game5";
        var asset = (TextAsset)Resources.Load(path);
        Game5info info = GJson.FromJson<Game5info>(asset.text);

        minball = info.snowballbase.minball;
        // delaytime is stored as a double in the data and narrowed to float here, while mathf_r
        // stays a double.
        delaytime = (float)info.snowballbase.delaytime;
        mathf_k = info.snowballbase.mathf_k;
        mathf_r = info.snowballbase.mathf_r;
    }
}
