/*
 * Runs the speed-race round. "addplayer" spawns actors and gives each tap movement and ball-hit
 * detection. Each "finishone" counts down the racers left, and the round ends through Over when
 * none remain or when "over" arrives.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogicSpeedRace : MonoBehaviour
{
    public List<Actor> players;

    public int finish_count;

    void Awake()
    {
        GPoint.Init();
        GPool.Init();
        AddEvent();
    }

    public void AddEvent()
    {
        GMsg.Add("finishone", FinishOne);
        GMsg.Add("addplayer", AddPlayer);
        GMsg.Add("over", Over);
    }
    public void RemoveEvent()
    {
        GMsg.Remove("finishone", FinishOne);
        GMsg.Remove("addplayer", AddPlayer);
        GMsg.Remove("over", Over);
    }

    public void FinishOne()
    {
        // finish_count still equals the roster size only for the first finisher, so the fireworks
        // play once.
        if (finish_count == players.Count)
        {
            GSound.play("sfx_speed_fireworks");
            GFx.Play("pool_first", GPoint.Find("point_finish1").position);
            GFx.Play("pool_first", GPoint.Find("point_finish2").position);
        }
        finish_count--;
        GSound.play("sfx_speed_win");
        if (finish_count <= 0)
        {
            Over();
        }
    }

    public void Over()
    {
        // Handlers are removed before the flow moves on, so later messages no longer reach this
        // round.
        RemoveEvent();
        GPoint.Clear();
        GameFlow.Next();
    }

    public void AddPlayer()
    {
        players = GActor.Add();
        for (int i = 0; i < players.Count; i++)
        {
            Actor actor = players[i];
            actor.gameObject.AddComponent<ActionMove>();
            actor.gameObject.AddComponent<DetectHitFinish>();
            actor.tranHead.localScale = Vector3.one * 0.8f;
        }
        // Each racer must finish before FinishOne calls Over.
        finish_count = players.Count;
    }
}
