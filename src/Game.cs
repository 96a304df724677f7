/*
 * Runs a timeline of named action groups loaded from the game data resource. Run records a group
 * name; the next Update queues the previous group's end events and the new group's start events,
 * then plays each list by firing its TimeEvents once their time offset has elapsed, dispatching by
 * event name to Res, Hud, Music, Sound, Msg or Pool. push and pop play a group's start or end
 * through a separate pool of ActionTimer objects that Update ticks alongside. Init must run first;
 * it also picks the punishments and loads the sprite lists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Game
{
    public static GameData data;
    /// <summary>
    /// Action groups by name, each holding start and end event lists.
    /// </summary>
    static Dictionary<string, ActionModel> events;
    /// <summary>
    /// Event lists waiting to play after the current one.
    /// </summary>
    static Queue<List<TimeEvent>> queue;
    static Dictionary<string, GameObject> modules;
    static Dictionary<string, System.Action<TimeEvent>> actions;
    /// <summary>
    /// The list now playing; curIdx points at its next event and time counts seconds since the list
    /// began.
    /// </summary>
    static List<TimeEvent> curEvent;
    static ActionModel curGroup;
    static int curIdx;
    static float time;
    static List<ActionTimer> addActions;
    /// <summary>
    /// Group requested by Run, consumed on the next Update.
    /// </summary>
    static string next_action;

    public static List<string> punishList;
    public static int select_punish;
    public static List<Sprite> img_games;
    public static List<Sprite> img_heads;

    public static List<Sprite> img_tag;
    public static List<Sprite> img_star;

    public static string SelectPunish
    {
        get {return punishList[select_punish];}
    }

    /// <summary>
    /// Elapsed seconds in the current list, truncated and zero-padded: 7.9 reads "07s".
    /// </summary>
    public static string GameTime
    {
        get { return ((int)time).ToString("D2") + "s"; }
    }

    public static void Init()
    {
        data = GJson.FromRes<GameData>(C.path_game_data);
        // Config is published here because the loops below read their counts from it.
        C.config = data.config;

        var actions = data.actions;
        int size = actions.Count;
        events = new Dictionary<string, ActionModel>(size);
        for (int i = 0; i < size; i++)
            events[actions[i].name] = actions[i];

        modules = new Dictionary<string, GameObject>(10);
        queue = new Queue<List<TimeEvent>>(5);

        // Three empty slots, so select_num must not exceed three.
        punishList = new List<string>
        {
            "",
            "",
            "",
        };

        CaculatePunish();

        Game.actions = new Dictionary<string, System.Action<TimeEvent>>()
        {
            {"res",Res},
            {"hud",Hud},
            {"music",Music},
            {"sound",Sound},
            {"msg",Msg},
            {"pool",Pool},
        };

        addActions = new List<ActionTimer>(5);

        var btnevents = data.btn_events;
        size = btnevents.Count;
        for (int i = 0; i < size; i++)
            btnevents[i].Init();
        
        img_games = new List<Sprite>(C.config.total_games);

        for (int i = 1; i <= C.config.total_games; i++)
            img_games.Add(GRes.Load<Sprite>(string.Format("games/game{0}", i)));
        
        img_heads = new List<Sprite>(C.config.total_head);
        
        for (int i = 0; i < C.config.total_head; i++)
            img_heads.Add(GRes.Load<Sprite>(string.Format("head/ui_head{0}", i)));
        
        img_tag = new List<Sprite>(3);
        img_star = new List<Sprite>(3);
        for (int i = 0; i < 3; i++)
        {
            img_tag.Add(GRes.Load<Sprite>(string.Format("tag/tag_{0}", i)));
            img_star.Add(GRes.Load<Sprite>(string.Format("tag/star{0}", i)));
        }

        GFun.Init();
        GEvent.Init();
    }

    public static void Update()
    {

        if (curEvent != null)
        {
            // At most one event fires per frame, so events sharing a time fire on successive
            // frames.
            time += Time.deltaTime;
            var cur = curEvent[curIdx];
            if (cur.time <= time)
            {
                actions[cur.name].Invoke(cur);
                curIdx++;

                // Finishing a list starts the next queued one with time reset to zero.
                if (curIdx >= curEvent.Count)
                    Next();
            }
        }

        for (int i = 0; i < addActions.Count; i++)
            addActions[i].Update();

        // The old group's end list is queued ahead of the new start list, so Next plays it first;
        // whatever remained of the playing list is dropped.
        if (!string.IsNullOrEmpty(next_action))
        {
            if (curGroup != null)
                queue.Enqueue(curGroup.end);

            curGroup = events[next_action];
            queue.Enqueue(curGroup.start);

            Next();
            next_action = "";
        }
    }

    public static void CaculatePunish()
    {
        // Clearing first keeps earlier picks from tripping the duplicate check.
        for (int i = 0; i < data.punish.select_num; i++)
        {
            punishList[i] = "";
        }

        var probs = data.punish.probability;
        var infos = data.punish.info;


        for (int i = 0; i < data.punish.select_num; i++)
        {
            // Roulette selection: p picks bucket j from the running total, and its offset inside
            // that bucket scales to a sub-index. With probabilities 0.5 and 0.5, infos[i] 4 and p
            // 0.7, bucket 1 gives value 0.2 and f = floor(0.2*4/0.5) = 1, so the key is "11".
            float p = Random.value;
            float total = 0f;
            // If the probabilities sum to less than p, no bucket matches and the slot stays empty.
            for (int j = 0; j < probs.Count; j++)
            {
                float t_p = probs[j];
                float value = p - total;
                total += t_p;
                if (p <= total)
                {
                    float f = Mathf.Floor(value * infos[i] / t_p);
                    string key = string.Format("{0}{1}", j, f);
                    if (!punishList.Contains(key))
                    {
                        punishList[i] = key;
                    }
                    else
                    {
                        // A duplicate key repeats the same slot with a fresh draw.
                        i--;
                    }
                    break;
                }
            }
        }
        // Chooses which picked slot SelectPunish returns.
        select_punish = Random.Range(0, data.punish.select_num);
    }

    public static void Run(string name)
    {
        next_action = name;
    }

    static void Next()
    {
        // An empty queue leaves curEvent null, idling the timeline until the next Run.
        curEvent = queue.Count > 0 ? queue.Dequeue() : null;
        time = 0;
        curIdx = 0;
    }

    public static void RunAction(TimeEvent evt)
    {
        actions[evt.name].Invoke(evt);
    }

    public static void Hud(TimeEvent cur)
    {
        GHud.Do(cur.res, cur.state);
    }


    public static void Res(TimeEvent cur)
    {
        // The instance is renamed and stored under its resource name; "close" only deactivates it,
        // while "destory" destroys it and drops the key.
        if (cur.state == "open")
        {
            var m = GRes.Inst("obj/" + cur.res);
            m.name = cur.res;
            modules[cur.res] = m;
        }
        else if (cur.state == "close")
        {
            Debug.Log("close name:" + cur.res);
            modules[cur.res].SetActive(false);
        }
        else if (cur.state == "destory")
        {
            GameObject.Destroy(modules[cur.res]);
            modules.Remove(cur.res);
        }
    }

    public static void Sound(TimeEvent cur)
    {
        GSound.play(cur.res);
    }

    public static void Music(TimeEvent cur)
    {
        GSound.playmusic(cur.res);
    }

    public static void Msg(TimeEvent cur)
    {
        GMsg.Invoke(cur.res);
    }

    public static void Pool(TimeEvent cur)
    {
        GPool.Init();
    }

    public static void push(string name)
    {
        // Unknown names fall back to the "develper" group, which must exist in the data.
        if (!events.ContainsKey(name))
            name = "develper";

        var act = events[name];
        var timer = Find();
        timer.RunStart(act);
    }

    public static void pop(string name)
    {
        if (!events.ContainsKey(name))
            name = "develper";

        var act = events[name];
        var timer = Find();
        timer.RunEnd(act);
    }

    /// <summary>
    /// Reuses a finished timer or grows the pool, so overlapping panels each get their own timer.
    /// </summary>
    static ActionTimer Find()
    {
        for (int i = 0; i < addActions.Count; i++)
            if (addActions[i].isEnd)
                return addActions[i];

        var o = new ActionTimer();
        addActions.Add(o);
        Debug.Log(string.Format("add action now total count:{0}",addActions.Count));
        return o;
    }
}
