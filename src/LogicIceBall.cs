/*
 * Runs the ice-puck turn loop, with Runing as the per-frame action. Runing waits until no puck is
 * held, the wait has passed and every puck has stopped. It then scores, and either ends the game
 * or spawns the next player's puck. A touch on the fresh puck records a start point, dragging
 * reports a clamped force, and release applies that force and restarts the wait through Next.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LogicIceBall : MonoBehaviour {
    public Vector3 addForce;
    public float ratioForce = 100;

    public BallIce ball;
    public Vector3 start_pos;
    public Action action;
    public float wait_add;
    /// <summary>
    /// Stays -1 until Start. It counts launched pucks, and Runing moves to the next player only
    /// after at least one launch.
    /// </summary>
    public int build_count = -1;
    public List<BallIce> balls;
    public bool isOver;

    //第一次开始初始化
    void Start () {
        GPoint.Init();
        GPool.Init();
        AddEvent();
        wait_add = C.config.ice_ball_start_wait_time;
        action = Runing;
        build_count = 0;
        balls = new List<BallIce>(12);
        GData.InitCurindex();
    }

    /// <summary>
    /// True from spawn until release, so each puck can only be launched once.
    /// </summary>
    private bool strattouch;
    //main update
    public void Update () {
        if (action != null) {
            action();
        }
    }

    public void Runing() {
        wait_add -= Time.deltaTime;
        // ball is null before the first spawn and after each launch, so this runs once per turn,
        // after everything has stopped.
        if (ball == null && wait_add <= 0 && IsSleep()) {
            CalculateScore();
            if (isOver) {
                Over();
                return;
            }
            // Skipped for the first spawn, so the first puck goes to whichever player InitCurindex
            // left current.
            if (build_count > 0) {
                GData.Next();
            }
            Add();
        }
    }

    public void CalculateScore() {
        // Scoring pucks are counted per player index, so pidx must be between 0 and 3.
        List<int> all = new List<int>(4){0, 0, 0, 0};
        int count = balls.Count;
        for (int i = 0 ; i < count; i++) {
            BallIce com = balls[i];
            if (com.isScore) {
                all[com.pidx] += 1;
            }
            // Example: with ice_ball_over_total 3, a player's third scoring puck sets isOver. The
            // second loop then plays pool_win only on that player's scoring pucks.
            if (all[com.pidx] >= C.config.ice_ball_over_total) {
                isOver = true;
            }
        }
        for (int i = 0 ; i < count; i++) {
            BallIce com = balls[i];
            if (com.isScore) {
                if (all[com.pidx] >= C.config.ice_ball_over_total && isOver) {
                    GFx.Play("pool_win", com.transform.position);
                }
                if (!isOver) {
                    GFx.Play("pool_light", com.transform.position);
                }
            }
        }

        GData.UpdateScore(all);
    }

    public bool IsSleep() {
        // Reading isSleep can freeze and hide pucks. The loop stops at the first moving puck, so
        // in that frame only the pucks before it are read.
        for (int i = balls.Count, j = 0; j < i; j++) {
            if (!balls[j].isSleep) {
                return false;
            }
        }
        return true;
    }

    public void Next() {
        ball = null;
        wait_add = C.config.ice_ball_start_wait_time;
        build_count++;
    }

    public void Over() {
        action =null;
        GameFlow.Next();
        RemoveEvent();
        GPoint.Clear();
    }

    public void Add() {
        string boxName = "ball_ice_circle";
        Transform tran = GPoint.Find("point_ball");
        ball = GRes.Inst<BallIce>("obj/"+boxName, Vector3.zero, Vector3.zero, tran);
        ball.name = boxName;
        balls.Add(ball);
        strattouch = true;
        GMsg.Invoke("msg_start_energy");
    }

    public void RayHitPoint() {
        if (ball == null) {
            return;
        }
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 100)) {
            Vector3 targetPos = hit.point - ray.direction * 0.5f;
            Vector3 target = ball.transform.position - targetPos;
            addForce = target.normalized * (ratioForce - target.magnitude);
        }
    }

       #region 事件相关

    public void AddEvent() {
        GMsg.Add("Add", Add);
        GMsg.Add("OnTouch", OnTouch);
        GMsg.Add("OnMove", OnMove);
        GMsg.Add("OnEnd", OnEnd);
        GMsg.Add("over", Over);
    }

    public void RemoveEvent() {
        GMsg.Remove("Add", Add);
        GMsg.Remove("OnTouch", OnTouch);
        GMsg.Remove("OnMove", OnMove);
        GMsg.Remove("OnEnd", OnEnd);
        GMsg.Remove("over", Over);
    }

    public void OnTouch(){
        if (!strattouch) {
            return;
        }
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100)) {
            // The grab only counts if the ray hits the puck just spawned, not an older one.
            BallIce com = hit.transform.GetComponent<BallIce>();
            if (com != null && com == ball) {
                ball = com;
                // start_pos is the world point on the puck where the drag began, and both OnMove
                // and OnEnd measure from it.
                start_pos = hit.point;
            }
        }
    }

    public void OnMove() {
        if (ball != null) {
            // If the ray misses, cur stays at start_pos and the force is zero.
            Vector3 cur = start_pos;
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100)) {
                cur = hit.point;
            }
            // The force points from the pointer back toward the start, so the puck travels
            // opposite to the drag. Setting y to zero keeps the force flat.
            addForce = (start_pos - cur) * ratioForce;
            addForce.y = 0;
            float mag = addForce.magnitude;
            // Example: with ratioForce 100, a 0.5-unit drag gives 50, which is then capped at
            // ice_ball_max_force.
            mag = (mag > C.config.ice_ball_max_force)? C.config.ice_ball_max_force : mag;
            addForce = addForce.normalized*mag;

            GMsg<Vector3>.Invoke(C.msg_update_energy, addForce);
        }
    }

    public void OnEnd() {
        if (ball != null) {
            strattouch = false;
            Vector3 cur = start_pos;
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100)) {
                cur = hit.point;
            }
            addForce = (start_pos - cur) * ratioForce;
            addForce.y = 0;
            float mag = addForce.magnitude;
            mag = (mag > C.config.ice_ball_max_force)? C.config.ice_ball_max_force : mag;
            addForce = addForce.normalized*mag;
            GMsg<Vector3>.Invoke("msg_end_energy", addForce);
            ball.AddForce(addForce);
            addForce = Vector3.zero;
            // Next clears ball, so Runing can score and spawn once every puck has stopped.
            Next();
        }
    }
    #endregion
}
