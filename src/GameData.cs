/*
 * Serializable classes that hold the game's configuration data: base tuning values, punishments,
 * ads, shop items, button events, game modes and timed actions. Only BtnEventModel has behaviour.
 * Its Init turns the condition text into a Condition once, and IsTrue evaluates that Condition. An
 * empty condition counts as always true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GameData
{
    public Base config;
    public Punish punish;
    public List<string> parameter;
    public List<FunModel> funs;
    public AdsModel ads;
    public List<ShopModel> shop;
    public List<string> colors;
    public List<string> huds;
    public List<BtnEventModel> btn_events;
    public List<PlayModel> states;
    public List<ActionModel> addstates;
    public List<ActionModel> actions;
}

[Serializable]
public class Punish
{
    public int select_num;
    public List<float> probability;
    public List<int> info;
}

/// <summary>
/// Global tuning values, such as forces, timings, counts and rewards, held together as one object.
/// </summary>
[Serializable]
public class Base
{
    public bool isrelase;
    public int total_games;
    public int total_head;
    public int total_player;
    public float force_hit_football;
    public float force_hit_wall;
    public float velocity_move_max;
    public int build_cube_box_count;
    public float build_cube_start_wait_time;
    public float build_cube_move_length;
    public float build_cube_move_speed;
    public int build_cube_freeze_count;
    public float ice_ball_start_wait_time;
    public float ice_ball_over_total;
    public float ice_ball_max_force;
    public float football_over_total;
    public float battle_ball_totaltime;
    public string sfx_goal;
    public string sfx_hit_football;
    public string sfx_football_start;
    public float whack_total_time;
    public float head_shake;
    public int offline_time;
    public int game_reward;
    public int ad_video_reward;
    public int offline_reward_multiple;
    public int game_reward_multiple;
    public int free_head;
    public string private_url;
}

/// <summary>
/// Links a button name to a state, a message, an ad event and an optional condition text.
/// </summary>
[Serializable]
public class BtnEventModel
{
    public string name;
    public string state;
    public string msg;
    public string condition;
    public string ad_event;

    /// <summary>
    /// Set only by Init, which builds it from condition.
    /// </summary>
    private Condition cond;
    private bool default_true;

    /// <summary>
    /// Must run before IsTrue. Otherwise default_true is false and cond is null.
    /// </summary>
    public void Init()
    {
        // A null or empty condition both mean always true, and in that case no Condition is built.
        default_true = string.IsNullOrEmpty(condition);
        if (default_true)
        {
            return;
        }

        cond = new Condition(condition);
    }

    public bool IsTrue()
    {
        if (default_true)
        {
            return default_true;
        }
        // Example: with condition "" this returns true without parsing anything. Any other text is
        // decided by the Condition built from it.
        return cond.IsTrue();
    }
}

[Serializable]
public class ShopModel
{
    public int id;
    public string name;
    public string icon;
    public int coin;
    public int lv;
    public int tag;
    public string fx_tail;
}

[Serializable]
public class AdsModel
{
    public int wait_time;
    public int limit;
    public int random_min;
    public int random_max;
    public int try_times;
}

[Serializable]
public class FunModel
{
    public string name;
    public string fun;
}

/// <summary>
/// A named action with lists of timed events for its start and its end.
/// </summary>
[Serializable]
public class ActionModel
{
    public string name;// key
    public List<TimeEvent> start;// 特效播放
    public List<TimeEvent> end;// 特效播放
}

[Serializable]
public class TimeEvent
{
    public string name;// key
    public float time; // 播放事件
    public string res; // 资源
    public string state; // 携带状态
}

/// <summary>
/// One game mode. Its index chooses the icon, the game{index} name key and the GameFlow.Go target
/// in ItemGame.
/// </summary>
[Serializable]
public class PlayModel
{
    public string name;
    public int index; // 游戏编号
    public bool need2team;
    public bool needTail;
    public int reward;
    public int ad_reward;
    public int win_condition;// 赢得条件
    public List<string> state;
}
