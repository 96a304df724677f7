/*
 * Serializable save data: coins, players, sound, vibration and language settings, purchased ids, a
 * time value and video head counts. GSound checks isSound before any playback, and FormationPanel
 * builds its heads from players.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class PlayerData
{
    public int coin;
    public List<PlayerModel> players;// 玩家信息
    public bool isSound; // 音效
    public bool isVibrate; // 震动
    public string language;// 语言
    public List<int> paid;// 已购买体系列表
    public long time; // 时间
    public List<int> videoHeadTimes;
}

[Serializable]
public class PlayerModel
{
    public string name;
    public int score;
    public int head;
    public bool active;
    public int index;
    /// <summary>
    /// FormationPanel.Show sets this to -1 for every player.
    /// </summary>
    public int teamIndex;// 队伍 
}
