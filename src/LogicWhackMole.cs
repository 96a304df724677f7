/*
 * Keeps score for whack-a-mole: each "addscore" adds one point to that player, and "over"
 * unsubscribes and advances the flow.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogicWhackMole : MonoBehaviour
{
    public List<Actor> players;

    public int finish_count;

    void Awake()
    {
        GPoint.Init();
        AddEvent();
    }

    public void AddEvent()
    {
        // startgame is reset both on subscribe and on unsubscribe, so HoleAi's OutHole stays idle
        // until it is set again.
        GameFlow.startgame = false;
        GMsg<int>.Add("addscore", AddScore);
        GMsg.Add("over", Over);
    }
    public void RemoveEvent()
    {
        GameFlow.startgame = false;
        Debug.Log("remoe");
        GMsg<int>.Remove("addscore", AddScore);
        GMsg.Remove("over", Over);
    }

    public void AddScore(int id)
    {
        GSound.play("sfx_btn_role");
        
        GData.UpdateScore(id, 1);
    }

    public void Over()
    {
        RemoveEvent();
        GPoint.Clear();
        GameFlow.Next();
    }
}
