/*
 * Drives the road-crossing round. On addplayer, each actor gets jump and car-hit components and a
 * smaller head, and killer_count is set to the number of players. Each killone decrements the
 * count, and at zero over is sent, which unsubscribes, clears the points and advances GameFlow.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogicCrossRoad : MonoBehaviour {
	public List<Actor> players;
	public int killer_count;
    void Awake() {
		GPoint.Init();
		AddEvent();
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

	public void KillOne() {
		killer_count--;
		if (killer_count <= 0) {
			GMsg.Invoke("over");
		}
	}

	public void Over() {
		RemoveEvent();
		GPoint.Clear();
		GameFlow.Next();
	}

	public void AddPlayer() {
		players = GActor.Add();

		for (int i = 0; i < players.Count; i++) {
			Actor a = players[i];
			a.gameObject.AddComponent<ActionJump>();
			a.gameObject.AddComponent<DetectHitCar>();
			a.tranHead.localScale = Vector3.one*0.6f;
		}

		killer_count = players.Count;
	}
}
