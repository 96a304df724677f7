/*
 * Wait counts down wait_time once the game has started, then switches action to Roller. Roller
 * sets s = v * t and eases this object toward Z = s. An over message swaps in the empty None,
 * freezing it. Other scripts read s to follow progress.
 */
using UnityEngine;

public class MoveRoller : MonoBehaviour {
	public float v = 1f;
	public float wait_time = 5f;
	public float s = 0f;
	public float t = 0f;
	public Vector3 pos;
	public System.Action action;

	void Awake() {
		GameFlow.startgame = false;
	}

	public void Start() {
		pos = this.transform.position;
		action = Wait;
		GMsg.Add("over", Over);
	}

	private void Over() {
		action = None;
	}

	private void None() { }

	private void Wait() {
		if (!GameFlow.startgame) {
			return;
		}
		wait_time -= Time.deltaTime;
		if (wait_time <= 0) {
			action = Roller;
        }
    }

	private void Roller() {
		t += Time.deltaTime;
		s = v * t;
		pos.z = s;
		// The Lerp by deltaTime * 5 smooths the motion toward the target, and pos keeps its
		// starting x and y.
		this.transform.position = Vector3.Lerp(this.transform.position, pos, Time.deltaTime * 5f);
    }

	private void Update() {
		action();
	}

	private void OnDestroy() {
		GMsg.Remove("over", Over);
	}
}
