/*
 * Runs the dodge round. Once the game starts, Update spawns a row of killer balls each time the
 * delay countdown expires, and each row travels between two points on a radius-5 circle. Row size
 * grows with elapsed time through GetSpawnCount. Over unsubscribes, clears the points and advances
 * GameFlow.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogicDodgeBalls : MonoBehaviour {
    public List<Actor> players;
    public float totalTime;
    public float frame_next_add;
    public Transform point_add;
	public float posy;
	public int killer_count;
    private float inittime;
    void Awake() {
		GameFlow.startgame = false;
		GPoint.Init();
		AddEvent();
		totalTime = C.config.battle_ball_totaltime;
		inittime = 0f;
		point_add = GPoint.Find("point_ball");
		posy = point_add.transform.position.y;
        GPool.Init();
		frame_next_add = 0;
	}

	public void AddEvent() {
		GMsg.Add("killone", KillOne);
		GMsg.Add("addplayer", AddPlayer);
		GMsg.Add("over", Over);
	}

	public void RemoveEvent() {
		GMsg.Remove("killone", KillOne);
		GMsg.Remove("addplayer", AddPlayer);
		GMsg.Remove("over", Over);
	}

	// Update is called once per frame
	public void Update() {
		if (!GameFlow.startgame) {
			return;
		}
		if (totalTime <= 0) {
			return;
		}
		// inittime only ever grows, and it drives GetSpawnCount so that rows get longer as the
		// round goes on.
		inittime += Time.deltaTime;
		frame_next_add -= Time.deltaTime;
		if (frame_next_add <= 0) {
			Add();
		}
	}

	public void KillOne() {
		killer_count--;
		// The round ends with one survivor. With 4 players, the third killone brings the count to
		// 1 and sends over.
		if (killer_count <= 1) {
			GMsg.Invoke("over");
		}
	}

	public void Over() {
		RemoveEvent();
		GPoint.Clear();
		GameFlow.Next();
	}

	/*
	            c*
			   /
		 0------<
			   \
	            c*
	 */
	public void Add() {
		frame_next_add = Game5Data.delaytime;

		int angle = UnityEngine.Random.Range(0, 360);
		float radians = Mathf.Deg2Rad * angle;
		Vector3 p1 = new Vector3(Mathf.Cos(radians), 0, Mathf.Sin(radians)) * 5;
		p1.y = posy;

		// The end point lies between 150 and 209 degrees around the circle from the start, so each
		// row crosses the arena rather than skimming its edge.
		int angle2 = angle + 180 + UnityEngine.Random.Range(-30, 30);
		float radians2 = Mathf.Deg2Rad * angle2;
		Vector3 p2 = new Vector3(Mathf.Cos(radians2), 0, Mathf.Sin(radians2)) * 5;
		p2.y = posy;

		GameObject o = new GameObject();
		o.name = "killmove";
		o.transform.SetParent(point_add);
		o.transform.position = p1;

		int n = GetSpawnCount();
		
		Vector3 dir = p2 - p1;
		// crossv is dir turned 90 degrees in the XZ plane and keeps dir's length, so the steps
		// below are multiples of that length.
		Vector3 crossv = new Vector3(-dir.z, 0, dir.x);

		float offset = UnityEngine.Random.Range(0.1f, 0.2f);
		// right centres the row on p1. For example, with n = 3 and offset 0.1, right = -(2 * 0.3)
		// / 2 = -0.3, so balls sit at -0.3, 0 and +0.3 times crossv.
		float right = -((n - 1) * (0.2f + offset)) / 2;

		Vector3 startpos = crossv * right;

		Vector3 tmppos = p1 + startpos; //从左下角开始计算

		for (int i = 0; i < n; i++) {
			GameObject ball = GRes.Inst("obj/ball_killer", Vector3.zero, Vector3.zero, o.transform);
			ball.transform.position = tmppos;
			ball.AddComponent<DetectKilled>();
			tmppos += crossv * (0.2f + offset);
			tmppos.y = posy;
		}

		// The balls are children of o, so KillerMove carries the whole row to p2 and destroys it
		// there.
		o.AddComponent<KillerMove>().Init(p2);

    }

	public int GetSpawnCount() {
		float time = inittime;
		// Computes mathf_k * mathf_r * t / (mathf_k + mathf_r * t), which rises toward mathf_k for
		// positive constants, then truncates it and raises it to minball if lower. For example, k
		// = 10, r = 1 and t = 10 gives 100 / 20 = 5.
		int k = (int)(Game5Data.mathf_k * Game5Data.mathf_r * time / (Game5Data.mathf_k + time * (Game5Data.mathf_r)));
		if (k < Game5Data.minball) {
			k = Game5Data.minball;
		}
		return k;
	}

    public void AddPlayer() {

		players = GActor.Add();

		for (int i=0; i<players.Count; i++) {
			// Every player starts at score 1 and the UI is refreshed to show it. DetectKilled
			// drops a hit player's score to 0.
			players[i].pdata.score = 1;
		}
		GMsg.Invoke(C.msg_refresh_ui);

		killer_count = players.Count;

    }
}
