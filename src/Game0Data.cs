/*
 * Reads the data/Game0 JSON text asset through GJson into private classes shaped like the file. It
 * then copies the boxhit lists into static fields, so Init must run before those fields are read.
 * GameTableMono calls it in Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Game0Data
{
    /// <summary>
    /// Private classes whose field names must match the JSON keys, which are a boxhit object
    /// holding three lists.
    /// </summary>
    [Serializable]
    private class Game0info
    {
        public Game0Base boxhit;
    }

    [Serializable]
    private class Game0Base
    {
        public List<double> boxhitper;
        public List<string> boxhitfx;
        public List<string> boxhitsfx;
    }

    public static List<double> boxhitper;
    public static List<string> boxhitfx;
    public static List<string> boxhitsfx;


    public static void Init()
    {
        var path = "data/Game0";
        var asset = (TextAsset)Resources.Load(path);
        Game0info info = GJson.FromJson<Game0info>(asset.text);

        boxhitper = info.boxhit.boxhitper;
        boxhitfx = info.boxhit.boxhitfx;
        boxhitsfx = info.boxhit.boxhitsfx;
    }
}
