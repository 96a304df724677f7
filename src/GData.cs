/*
 * Holds session-wide player state in static fields: the persisted PlayerData (coins, seats,
 * purchased heads, language, last save time) plus transient turn, team and reward values. Init
 * loads the saved JSON or a bundled default and subscribes its handlers to broadcast messages, so
 * it must run before anything reads data. Many mutating methods end in Save, which broadcasts the
 * refresh-UI message, stamps the current time and writes the JSON back to PlayerPrefs. Rewards
 * flow from GameOver or CheckOffline into game_reward and offline_reward, are multiplied and paid
 * out by GetAdReward, and are cleared by ResetReward.
 */
using System.Collections.Generic;
using UnityEngine;

public class GData
{
    /// <summary>
    /// Persisted state; null until Init runs.
    /// </summary>
    public static PlayerData data;
    /// <summary>
    /// Seat whose turn it is; ClearGameData sets it to -1 when no seat is active.
    /// </summary>
    public static int curidx = 0;
    public static List<int> teamScore = new List<int>() {0,0 };
    /// <summary>
    /// One flag per seat marking that player out of the round; Next skips flagged seats.
    /// </summary>
    public static List<bool> outState = new List<bool>() {false,false,false,false };
    /// <summary>
    /// Head chosen for each of the four seats, -1 for an empty seat; IsSelected searches it to tell
    /// whether a head is already taken.
    /// </summary>
    public static List<int> selected = new List<int>() { -1, -1, -1, -1 };
    public static List<int> freeHeadList = new List<int>(5);

    public static int max_score;
    public static int min_score;

    public static bool is_ad_reward = false;
    public static int select_head = 0;
    /// <summary>
    /// Reuses the shop entry's coin value as the number of videos that unlock the selected head.
    /// </summary>
    public static int select_head_video
    {
        get{ return Game.data.shop[select_head].coin;}
    }

    public static System.DateTime dt;
    public static int offline_reward = 0;
    public static int game_reward = 0;
    public static bool hasOfflineReward = false;
    public static int ad_reward_multi = 1;

    public static string cur_tips;
    public static bool _UpdataCoin;

    /// <summary>
    /// Logs and returns null instead of throwing when curidx lies outside the player list.
    /// </summary>
    public static PlayerModel CurPlayer
    {
        get
        {
            if (curidx < 0 || curidx >= data.players.Count)
            {
                Debug.Log(string.Format("curidx out of range:{0}", curidx));
                return null;
            }
            return data.players[curidx];
        }
    }
    public static void Init()
    {
        // A saved string wins; an empty or missing one falls back to the bundled default stored
        // under the same path.
        string playerDataJson = PlayerPrefs.GetString(C.path_player_list);
        if (string.IsNullOrEmpty(playerDataJson))
            data = GJson.FromRes<PlayerData>(C.path_player_list);
        else
            data = GJson.FromJson<PlayerData>(playerDataJson);
        // selected has four slots, so this copy requires at most four players.
        for (int i = 0; i < data.players.Count; i++)
        {
            selected[i] = data.players[i].head;
        }

        GMsg.Add("game_over", GameOver);
        GMsg.Add("clear_game_data", ClearGameData);
        GMsg.Add("refresh_max_score", RefreshMaxScore);
        GMsg.Add("get_ad_reward", GetAdReward);
        GMsg.Add("reset_reward", ResetReward);
        GMsg.Add("check_offline", CheckOffline);
        GMsg.Add("check_reward", CheckReward);
        GMsg.Add("get_coin", GetCoin);
        GMsg.Add("get_headad_reward", AddSelHeadVideoTimes);
    }

    /// <summary>
    /// Picks the first active seat; with none active, curidx keeps its previous value.
    /// </summary>
    public static void InitCurindex()
    {
        for (int i = 0; i < data.players.Count; i++)
        {
            if (data.players[i].active)
            {
                curidx = i;
                break;
            }
        }
    }

    public static bool IsSelected(int id)
    {
        return selected.Contains(id);
    }

    public static bool IsPaid(int id)
    {
        return data.paid.Contains(id);
    }

    public static ShopModel GetPaid(int id)
    {
        return Game.data.shop[id];
    }

    public static void GetCoin()
    {
        GameFlow.Push("getcoin");
    }

    public static int GetActivePlayerCount()
    {
        int num = 0;
        for (int i = 0; i < data.players.Count; i++)
        {
            if (data.players[i].active)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Sums the indices of active seats: seats 0 and 2 active give 2, seats 1 and 3 give 4.
    /// </summary>
    public static int GetActiveWeight()
    {
        int w = 0;
        for (int i = 0; i < data.players.Count; i++)
        {
            if (data.players[i].active)
            {
                w += i;
            }
        }
        return w;
    }

    /// <summary>
    /// Runs once per session; the time away is counted in whole seconds.
    /// </summary>
    public static void CheckOffline()
    {
        // The flag is set before the reward is computed, so any later call in the session returns
        // at once, even when the first reward was zero.
        if (hasOfflineReward)
            return;

        hasOfflineReward = true;
        // Save stores DateTime ticks in data.time, so this difference divided by TicksPerSecond is
        // the time away: 90 minutes gives 5400.
        offline_reward = GetReward((System.DateTime.Now.Ticks - data.time) / System.TimeSpan.TicksPerSecond);

        if (offline_reward > 0)
            GameFlow.Push("offlinereward");
        else
            offline_reward = 0;
    }

    static int GetReward(long offlinetime)
    {
        int result = 0;
        
       // A stored value above 1 means the baseline was set earlier; on the first run nothing is
       // paid, the current time is saved and the value is set to 2.
       int isfirst = PlayerPrefs.GetInt("9002_offlinereward");

        if(isfirst > 1)
        {

            // One unit per whole offline_time interval, capped at 200: with offline_time 60, 5400
            // seconds gives 90.
            result = (int)(offlinetime / C.config.offline_time);
            if (result > 200)
                result = 200;
        }
        else
        {
            Save();
            PlayerPrefs.SetInt("9002_offlinereward", 2);
        }

    
        return result;
    }

    public static void CheckReward()
    {

        if (game_reward > 0)
        {
            GameFlow.Push("reward");
        }
    }

    public static void Save()
    {
        // Listeners are told to refresh before the timestamp is written and the data serialised.
        GMsg.Invoke(C.msg_refresh_ui);
        data.time = System.DateTime.Now.Ticks;
        var json = GJson.ToJson(data);
        PlayerPrefs.SetString(C.path_player_list, json);
    }

    public static void Clear()
    {
        // A blank saved string makes the next Init load the bundled default.
        PlayerPrefs.SetString(C.path_player_list, "");
    }

    /// <summary>
    /// The localisation table switches before the relocalise message goes out, so listeners read
    /// the new language.
    /// </summary>
    public static void SetLanguage(string key)
    {
        data.language = key;
        GLocal.Set(key);
        GMsg.Invoke(C.msg_relocal);
        Save();
    }

    public static void ActivePlayer(int idx, int headid)
    {
        PlayerModel p = data.players[idx];
        p.head = headid;
        p.active = true;
        // selected mirrors the seat's head so IsSelected sees the change at once.
        selected[idx] = headid;
        Save();
    }

    public static void ClosePlayer(int idx)
    {
        PlayerModel p = data.players[idx];
        p.head = -1;
        p.active = false;
        selected[idx] = p.head;
        Save();
    }

    public static void RefreshMaxScore()
    {
        // The maximum covers every seat, active or not, while the minimum counts only active
        // seats; with none active min_score stays int.MaxValue.
        max_score = int.MinValue;
        min_score = int.MaxValue;
        for (int i = 0; i < C.config.total_player; i++)
        {
            PlayerModel p = data.players[i];
            if (p.score > max_score)
            {
                max_score = p.score;
            }
            if (p.score < min_score && p.active)
                min_score = p.score;
        }
    }

    /// <summary>
    /// The change is signed, so a negative value spends coins; _UpdataCoin records that a change
    /// happened.
    /// </summary>
    public static void UpdateCoin(int coin)
    {
        Debug.Log(string.Format("update coin:{0}", coin));
        _UpdataCoin = true;
        data.coin += coin;
        Save();
    }

    /// <summary>
    /// Changes the score and refreshes the UI without saving.
    /// </summary>
    public static void UpdateScore(int idx, int score)
    {
        data.players[idx].score += score;
        GMsg.Invoke(C.msg_refresh_ui);
    }

    public static void GetAdReward()
    {
        is_ad_reward = true;
        // Same formula as GetReward(): game 50 plus offline 20 with multiplier 2 pays 140.
        int reward = (game_reward + offline_reward) * ad_reward_multi;
        Debug.Log(string.Format("set ad reward:{0} game_reward:{1} offline_reward:{2} ad_reward_multi:{3}", reward, game_reward, offline_reward, ad_reward_multi));
        GData.UpdateCoin(reward);
        GMsg.Invoke(C.msg_refresh_ui);

        // Back closes the most recently pushed panel before the coin panel is pushed.
        GameFlow.Back();
        GameFlow.Push("getcoin");
    }

    public static void ResetReward()
    {
        game_reward = 0;
        offline_reward = 0;
        ad_reward_multi = 1;
    }

    public static int GetReward()
    {
        return (game_reward + offline_reward) * ad_reward_multi;
    }

    public static void UpdateScore(PlayerModel player, int score)
    {
        player.score += score;
        GMsg.Invoke(C.msg_refresh_ui);
    }

    /// <summary>
    /// Overwrites scores rather than adding to them; score needs at least total_player entries.
    /// </summary>
    public static void UpdateScore(List<int> score)
    {
        for (int i = 0; i < C.config.total_player; i++)
        {
            data.players[i].score = score[i];
        }

        Save();
    }

    public static void AddTeamScore(int teamIdx)
    {
        GDevice.Vibrate();

        // Team 0 is seats 0 and 1, team 1 is seats 2 and 3; the team tally rises even when neither
        // seat is active, but only active seats gain a personal point.
        teamScore[teamIdx]++;
        if (teamIdx == 0)
        {

            var p0 = data.players[0];
            if (p0.active)
                data.players[0].score++;

            var p1 = data.players[1];
            if (p1.active)
                data.players[1].score++;
        }
        else if (teamIdx == 1)
        {
            var p2 = data.players[2];

            if (p2.active)
                data.players[2].score++;

            var p3 = data.players[3];
            if (p3.active)
                data.players[3].score++;
        }
        GMsg.Invoke(C.msg_refresh_ui);
    }

    public static void SetName(int index, string name)
    {
        data.players[index].name = name;
        Save();
    }
    /// <summary>
    /// Sets the end-of-game reward from config and rerolls the free heads; no coins are added here.
    /// </summary>
    public static void GameOver()
    {
        game_reward = C.config.game_reward;
        CaculateFreeHead();
        Debug.Log(string.Format("game reward:{0}", game_reward));
    }

    /// <summary>
    /// Pays the current state's reward directly, then advances the flow one step.
    /// </summary>
    public static void SetGameReward()
    {
        UpdateCoin(GameFlow.Reward);
        GameFlow.Next();
    }

    public static void ClearGameData()
    {
        // curidx stays -1 unless the loop meets an active seat, so the first active seat takes the
        // first turn.
        curidx = -1;
        for (int i = 0; i < C.config.total_player; i++)
        {
            PlayerModel p = data.players[i];
            p.score = 0;
            outState[i] = false;
            if (curidx == -1 && p.active)
                curidx = i;
        }

        teamScore[0] = 0;
        teamScore[1] = 0;

        is_ad_reward = false;
        Save();

        // About half the calls request a video ad message and the rest an interstitial one.
        if (Random.value > 0.5f)
            GMsg.Invoke("ad_random_video");
        else
            GMsg.Invoke("ad_random_interstitial");
    }

    public static PlayerModel GetPlayer(int idx)
    {
        return data.players[idx];
    }

    /// <summary>
    /// Returns the index field of the first seat whose teamIndex equals idx, or -1 when none
    /// matches.
    /// </summary>
    public static int GetTeamIdx(int idx)
    {
        for (int i = 0; i < C.config.total_player; i++)
        {
            PlayerModel p = data.players[i];
            if (p.teamIndex == idx)
                return p.index;
        }
        return -1;
    }

    public static bool CheckTeamReady()
    {
        int size = 0;
        int sum = 0;
        for (int i = 0; i < C.config.total_player; i++)
        {
            var p = data.players[i];
            // Only seated players take part in the teams.
            if (!p.active)
                continue;
            size++;
            sum += p.teamIndex;
            // teamIndex -1 means unassigned, and any active unassigned player fails the check.
            if (p.teamIndex == -1)
                return false;
        }

        // Side balancing applies only when the current state needs two teams, and then only with
        // exactly two active players.
        if (!GameFlow.CurState.need2team)
            return true;

        if (size != 2)
            return true;

        // With two players, teamIndex pairs summing to 1, such as 0 and 1, or to 5, such as 2 and
        // 3, are refused and a message is raised; 0 and 2 sum to 2 and pass.
        bool result = sum != 1 && sum != 5;

        if(!result)
            GMsg.Invoke("msg_ui_need2side");

        return result;
    }

    /// <summary>
    /// Steps curidx forward with wrap-around for at most one full lap until it finds an active seat
    /// not marked out; returns false if the lap finds none.
    /// </summary>
    public static bool Next()
    {
        for (int i = 0; i < C.config.total_player; i++)
        {
            curidx++;
            if (curidx >= C.config.total_player)
                curidx = 0;
            if (curidx >= C.config.total_player)
                curidx = 0;

            if (CurPlayer.active && !outState[curidx])
            {
                GMsg.Invoke(C.msg_refresh_ui);
                return true;
            }
        }
        return false;
    }
    public static void BuyShop()
    {
        ShopModel s = Game.data.shop[select_head];
        // The purchase needs enough coins; otherwise nothing changes and nothing is reported.
        if (data.coin >= s.coin)
        {
            data.coin -= s.coin;
            data.paid.Add(s.id);
            Save();
        }
    }

    public static void BuyShopFree()
    {
        ShopModel s = Game.data.shop[select_head];
        data.paid.Add(s.id);
        Save();
    }

    public static int GetHeadVideoTimes(int headIdx)
    {
        // Heads beyond the stored list count as zero views.
        if (data.videoHeadTimes.Count <= headIdx)
            return 0;

        return data.videoHeadTimes[headIdx];
    }

    public static void SetHeadVideoTimes(int headIdx) 
    {
        int size = Game.data.shop.Count; 
        // The list is created or padded to the shop size first, so any head index within the shop
        // can be incremented.
        if (data.videoHeadTimes == null)
        {
            data.videoHeadTimes = new List<int>(size);
            for (int i = 0; i < size; i++)
                data.videoHeadTimes.Add(0);
        }


        if (data.videoHeadTimes.Count <= size)
           for(int i = data.videoHeadTimes.Count; i < size; i++ )
                data.videoHeadTimes.Add(0);

        data.videoHeadTimes[headIdx]++;

        Save();
    }

    public static void AddSelHeadVideoTimes()
    {
        SetHeadVideoTimes(select_head);
        // The head unlocks once views reach its coin value: the fifth view of a head costing 5
        // runs the payfree event.
        if (data.videoHeadTimes[select_head] >= Game.data.shop[select_head].coin)
        {
            GEvent.Run("payfree");
        }
    }

    public static void CaculateFreeHead()
    {
        freeHeadList.Clear();
        for (int i = 0; i < C.config.free_head; i++)
        {
            // Each draw is independent, so the list can hold a head twice, and it ends with fewer
            // than free_head entries when draws land on paid or tagged heads.
            int select = Random.Range(0, C.config.total_head);
            var paid = Game.data.shop[select];
            if (!data.paid.Contains(select) && paid.tag == 0)
            {
                freeHeadList.Add(select);
            }
        }
    }

    /// <summary>
    /// Returns null when the current state uses no tails or the head's shop entry has no tail
    /// effect name.
    /// </summary>
    public static string GetTail(int headIdx)
    {
        if (!GameFlow.NeedTail)
            return null;

        var p = Game.data.shop[headIdx];
        if (string.IsNullOrEmpty(p.fx_tail))
            return null;

        return p.fx_tail;

    }
}
