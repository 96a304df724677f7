/*
 * Runs a blow-the-ball mode. Start looks up spawn points and subscribes to input and game
 * messages, and Add spawns the ball under point_ball. Touch and drag rays turn the pointer
 * position into a push, which Update hands to the ball every frame. OnEnd zeroes the push, and
 * Over unsubscribes, clears the points and advances the game flow.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LogicBlow : MonoBehaviour {
    public Vector3 addForce;
    public Ball ball;
    public float ratioForce = 10;
    // Use this for initialization
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        if (ball != null) {
            ball.AddForce(addForce);
        }
    }

    public void Init() {
        GPoint.Init();
        AddEvent();
    }

    public void Over() {
        RemoveEvent();
        GPoint.Clear();
        GameFlow.Next();
    }

    public void Add() {
        string boxName = "ball_a";
        Transform tran = GPoint.Find("point_ball");
        ball = GRes.Inst<Ball>("obj/"+boxName, Vector3.zero, Vector3.zero, tran);
        ball.name = boxName;
    }

    public void RayHitPoint() {
        if (ball == null) {
            return;
        }
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 100)) {
            // The hit point is pulled 0.5 units back along the ray, so the push points from there
            // through the ball.
            Vector3 targetPos = hit.point - ray.direction * 0.5f;
            // Example: with ratioForce 10 and the ball 3 units from that point, the push has a
            // magnitude of 7.
            Vector3 target = ball.transform.position - targetPos;
            // The magnitude is ratioForce minus the distance, and no push at all past ratioForce.
            addForce = target.normalized * Mathf.Max(0, ratioForce - target.magnitude);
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
        RayHitPoint();
    }

    public void OnMove() {
        RayHitPoint();
    }

    public void OnEnd() {
        addForce = Vector3.zero;
    }
    #endregion
}
