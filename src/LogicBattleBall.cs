/*
 * Runs a timed ball-collecting round. On addplayer, each actor gets a DetectEatBall. Once the game
 * has started, Update spawns randomly moving balls until the configured time runs out and then
 * sends over. Over unsubscribes, clears the points and advances GameFlow.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogicBattleBall : MonoBehaviour {
	public List<Actor> players;
	public float totalTime;
	public float next_time;
	public Transform point_add;
	private void Awake() {
		GameFlow.startgame = false;
		GPool.Init();
		GPoint.Init();
		AddEvent();
		totalTime = C.config.battle_ball_totaltime;
		next_time = totalTime;
		point_add = GPoint.Find("point_ball");
	}

	public void AddEvent() {
		GMsg.Add("addplayer", AddPlayer);
		GMsg.Add("over", Over);
	}

	public void RemoveEvent() {
		GMsg.Remove("addplayer", AddPlayer);
		GMsg.Remove("over", Over);
	}

	public void Update() {
		if (!GameFlow.startgame) {
			return;
		}
		if (totalTime <= 0) {
			return;
		}

		// totalTime counts down while next_time marks when the next ball is due. Both start equal,
		// so the first ball spawns on the first started frame.
		if (next_time >= totalTime) {
			Add();
		}

		totalTime -= Time.deltaTime;
		if (totalTime <= 0) {
			GMsg.Invoke("over");
			return;
		}
	}

	public void Over() {
		RemoveEvent();
		GPoint.Clear();
		GameFlow.Next();
	}

	public void Add() {
		// Lowers the next spawn mark by a random gap between the two calculated bounds. For
		// example, with 60 s left and a 3 s gap, the next ball comes at 57 s.
		next_time -= UnityEngine.Random.Range(GFun.Calculate("fun_star_min_time"), GFun.Calculate("fun_star_max_time"));
		GameObject o = GRes.Inst("obj/ball_random_move",Vector3.zero,Vector3.zero,point_add );
		o.transform.localPosition = new Vector3(UnityEngine.Random.Range(-2f,2f), 0.1f, UnityEngine.Random.Range(-3f, 3f));
		o.AddComponent<BallRandomMove>();
	}

	public void AddPlayer() {
		players = GActor.Add();

        for (int i = 0; i < players.Count; i++) {
            players[i].gameObject.AddComponent<DetectEatBall>();
        }

    }
}
