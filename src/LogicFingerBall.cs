/*
 * Runs a two-team football round driven by messages. addball spawns the FootBall under the ball
 * point, and addplayer gives each actor a DetectHitBall. win_0 and win_1 award a team point, play
 * the goal feedback and, two seconds later, reset the players and ball. Over unsubscribes, clears
 * the points and advances GameFlow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LogicFingerBall : MonoBehaviour {
	public FootBall ball;
	public List<Actor> players;
	public int stat_win_times;
	private bool endball;
	void Awake() {
		endball = false;
		GPoint.Init();
		GPool.Init();
		AddEvent();
	}

	public void AddEvent() {
		GMsg.Add("addball", AddBall);
		GMsg.Add("addplayer", AddPlayer);
		GMsg.Add("win_0", Win0);
		GMsg.Add("win_1", Win1);
		GMsg.Add("over", Over);
	}

	public void RemoveEvent() {
		GMsg.Remove("addball", AddBall);
		GMsg.Remove("addplayer", AddPlayer);
		GMsg.Remove("win_0", Win0);
		GMsg.Remove("win_1", Win1);
		GMsg.Remove("over", Over);
	}

	public void Over() {
		RemoveEvent();
		GPoint.Clear();
		GameFlow.Next();
	}

	public void AddBall() {
		string prename = "ball_foot";
		Transform p = GPoint.Find("point_ball");
		ball = GRes.Inst<FootBall>("obj/" + prename, Vector3.zero, Vector3.zero, p);
		ball.name = prename;
	}

	public void AddPlayer() {
		players = GActor.Add();

		for (int i = 0; i < players.Count; i++) {
			players[i].gameObject.AddComponent<DetectHitBall>();
		}
	}

	public void Replay() {
		stat_win_times++;
		// Goals by either team are counted together. For example, with Win_Condition 3, the third
		// goal sends over instead of resetting the pitch.
		if (stat_win_times >= GameFlow.Win_Condition) {
			GMsg.Invoke("over");
			return;
		}
		for (int i=0; i<players.Count; i++) {
			players[i].Reset();
		}
		ball.Reset();
		GSound.play(C.config.sfx_football_start, 1f);
	}

	public void Win0() {
		// endball makes a goal count once. Further win messages are ignored until DelayRePlay has
		// finished.
		if (endball) {
			return;
		}
		endball = true;
		GData.AddTeamScore(0);
		GSound.play(C.config.sfx_goal, 1f);
		GMsg.Invoke("msg_anim_score0");
		GFx.Play("pool_win", Vector3.zero);
		StartCoroutine(DelayRePlay());
	}

	public void Win1() {
		if (endball) {
			return;
		}
		endball = true;
		GData.AddTeamScore(1);
		GSound.play(C.config.sfx_goal, 1f);
		GMsg.Invoke("msg_anim_score1");
		GFx.Play("pool_win", Vector3.zero);
		StartCoroutine( DelayRePlay() );
	}

	IEnumerator DelayRePlay() {
		yield return new WaitForSeconds(2f);
		Replay();
		// endball is cleared only after Replay, so goals are ignored for the whole two-second
		// pause.
		endball = false;
	}
}
