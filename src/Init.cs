/*
 * Starts the game's managers in order in Start, then pumps the message queue, game and object
 * updates every frame.
 */
using UnityEngine;
using System;
using HedgehogTeam.EasyTouch;

/// <summary>
/// 通用的游戏入口管理
/// </summary>
public class Init : MonoBehaviour
{
    Action action;
    // Use this for initialization
    void Start () 
    {
        //游戏管理代码
        Game.Init();
        C.Init();
        GHead.Init();
        GData.Init();
        GSound.Init();
        GHud.Init();
        GLocal.Init();
        GName.Init();
        //流程管理代码   
        GameFlow.Init();
        // In release builds it also spawns the Bridge object, starts ads and adds the ad update to
        // the per-frame action.
        if (C.config.isrelase)
        {
            GRes.Inst("Bridge", Vector3.zero, Vector3.zero, null);
            ADCore.Init();
            action += ADCore.Update;
        }
    }
	
	// Update is called once per frame
	void Update () 
    {
        GMsgQueue.Update();
        Game.Update();
        GObj.Update();
        if (action != null)
        {
            action();
        }
    }
}
