/*
 * Tracks the position in the state table from the game data: idx selects a PlayModel and idx_child
 * one of its named steps, and each move hands that step's name to Game.Run. Overlay panels opened
 * with Push sit on a name stack and play through Game.push; Back closes the newest overlay first
 * and only steps idx_child back once the stack is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameFlow
{
    public static bool startgame = false;
    public static int idx;
    public static int idx_child;
    public static List<PlayModel> states;

    /// <summary>
    /// Names of overlays opened with Push, newest on top.
    /// </summary>
    public static Stack<string> addstatck;

    /// <summary>
    /// The current step's name, used as the group key by Game.Run.
    /// </summary>
    static string Name
    {
        get { return states[idx].state[idx_child]; }
    }

    public static int Reward
    {
        get { return states[idx].reward; }
    }

    public static Sprite GameIcon
    {
        get {
            Debug.Log("Get game icon.");
            return GRes.Load<Sprite>(string.Format("icongame/game{0}",states[idx].index));
        }
    }

    public static string GameName
    {
        // Localisation keys use idx itself, while GameIcon uses the state's index field.
        get{return GLocal.Get(string.Format("game{0}",idx));}
    }

    public static string GameRule
    {
        get { return GLocal.Get(string.Format("game_info{0}",idx));}
    }

    public static PlayModel CurState
    {
        get {
            if(states == null)
                return null;
            return states[idx];
        }
    }

    public static int Win_Condition
    {
        get{return states[idx].win_condition;}
    }

    public static bool NeedTail
    {
        get { return states[idx].needTail; }
    }

    public static void Init()
    {
        states = Game.data.states;
        addstatck = new Stack<string>();
        idx = 0;
        idx_child = 0;

        Game.Run(Name);
        GMsg.Add("gameflow_back", Back);
    }

    public static void Go(int index, int index_child = 0)
    {
        idx = index;
        idx_child = index_child;
        Debug.Log(string.Format("go index:{0}", idx));
        Game.Run(Name);
    }

    public static void Root()
    {
        idx = 0;
        idx_child = 0;
        Game.Run(Name);
    }

    public static void Next()
    {
        startgame = true;
        // At the last step nothing runs, though startgame is still set.
        if (idx_child < states[idx].state.Count - 1)
        {
            idx_child++;
            Game.Run(Name);
            Debug.Log(Name);
        }
    }

    public static void Push(string name)
    {
        addstatck.Push(name);
        Game.push(name);
    }

    public static void Back()
    {
        // Overlays close before steps go back; at step 0 with an empty stack Back does nothing.
        if (addstatck.Count > 0)
        {
            var name = addstatck.Pop();
            Debug.Log("pop name:" + name);
            Game.pop(name);
        }
        else if (idx_child > 0)
        {
            idx_child--;
            Game.Run(Name);
        }
    }

    public static void BackStateRoot()
    {
        idx_child = 0;
        Game.Run(Name);
    }
}
