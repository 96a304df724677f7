/*
 * Manages one lane of the endless road, a serializable class that takes its objects from named
 * pools. Depending on its CREnum, it lays a grass strip with trees, a car lane or a rail track at
 * depth posz. Car and rail lanes install an action that Update runs each frame to spawn vehicles,
 * which tween across and return to their pool. Reset lets the same lane be reused further ahead.
 */
using UnityEngine;

[System.Serializable]
public class Road {
	/// <summary>
	/// This count is shared by all lanes and tracks consecutive car lanes since the last grass or
	/// rail lane.
	/// </summary>
	public static int line_idx = 0;
	public PoolObj poolCar;
	public PoolObj poolStand;
	public PoolObj poolline;
	public PoolObj poolRail;
	public PoolObj poolTrain;
	public PoolObj poolTree;
	public float len = 7;
	public int dir;
	public float speed;
	public float posz;
	public float next_time;
	public CREnum cREnum;
	public System.Action action;

	public Road(float _posz, int _dir, float _speed, CREnum _cREnum) {
		poolCar = GPool.Get("pool_car");
		poolStand = GPool.Get("pool_stand");
		poolline = GPool.Get("pool_line");
		poolRail = GPool.Get("pool_rail");
		poolTrain = GPool.Get("pool_train");
		poolTree = GPool.Get("pool_tree");
		Reset(_posz,_dir,_speed,_cREnum);
	}

	public void Reset(float _posz, int _dir, float _speed, CREnum _cREnum) {
		posz = _posz;
		dir = _dir;
		speed = _speed;
		cREnum = _cREnum;
		// Clearing action stops a reused lane's old vehicles unless CheckState installs a new
		// action. next_time is kept, so the first spawn waits out any leftover countdown.
		action = null;
		CheckState();
	}

	public void CheckState() {
		switch (cREnum) {
			case CREnum.none:
			CreateStand();
			break;
			case CREnum.car:
			CreateCar();
			break;
			case CREnum.rail:
			CreateRail();
			break;
			default:
			Debug.LogWarning(string.Format("error type:{0}", cREnum));
			break;
		}
	}

	public void CreateStand() {
		line_idx = 0;
		Transform tran = poolStand.Dequeue();
		Vector3 pos = new Vector3(0, 0.1f, posz);
		tran.position = pos;

		// Places zero to five trees on alternating sides, starting from a random side. With xdir
		// 1, the x values for i = 0 to 4 are 3.5, -3.5, 4.5, -2.5 and 5.5, because the integer
		// step is added on both sides.
		int tcount = UnityEngine.Random.Range(0,6);
		int xdir = UnityEngine.Random.value > 0.5f ? -1 : 1;
		for (int i=0; i<tcount; i++) {
			Transform tran2 = poolTree.Dequeue();
			Vector3 pos2 = pos;
			float offsetx = i % 2 == 0? 1: -1;
			offsetx *= xdir;
			pos2.x += offsetx * 3.5f + (int)(i / 2f);
			pos2.y += UnityEngine.Random.Range(-0.4f, 0.4f);
			// The tree transform is not moved here. Its own Set, reached through SendMessage,
			// positions it.
			tran2.SendMessage("Set",pos2);
		}
	}

	public void CreateRail() {
		line_idx = 0;
		Transform tran = poolRail.Dequeue();
		Vector3 pos = new Vector3(0, 0.1f, posz);
		tran.position = pos;

		action = ActionTrain;
	}

	public void CreateCar() {
		Transform tran = poolCar.Dequeue();
		Vector3 pos = new Vector3(UnityEngine.Random.Range(-5, 5), 0.6f, posz);
		tran.localPosition=pos;

		float xdir = dir * len;

		// Duration is distance over speed. For example, with dir 1, len 7, start x = -3 and speed
		// 2, the car crosses 10 units in 5 seconds.
		float d = Mathf.Abs(pos.x - xdir)/speed;

		tran.SendMessage("Set",dir);

		LeanTween.moveLocalX(tran.gameObject, xdir, d).onComplete = () => {
			poolCar.Enqueue(tran);
		};

		action = ActionCar;

        line_idx++;
        if (line_idx <= 1) {
            //第一件不需要 描白线
            return;
        }
		Transform tranline = poolline.Dequeue();
		Vector3 posline = new Vector3(0, 0.1f, posz);
		// The line is half a unit behind the lane, between it and the previous lane, since lanes
		// are one unit apart.
		posline.z -= 0.5f;
		tranline.transform.eulerAngles = new Vector3(90, 0, 0);
		tranline.transform.position = posline;
	}

	public void Update() {
		if (action != null) {
			action();
		}
	}

	public void ActionCar() {
		next_time -= Time.deltaTime;
		if (next_time > 0) {
			return;
		}
		// Later cars start at the far edge -dir * len. With speed 2, a car spawns every 6 s and
		// crosses 14 units in 7 s.
		next_time = speed*3;
		Transform tran = poolCar.Dequeue();
		float dx = dir * -len;
		tran.localPosition = new Vector3(dx, 0.6f, posz);

		float dx2 = dir *len;

		float d = Mathf.Abs(dx - dx2) / speed;

		tran.SendMessage("Set", dir);

		// The car goes back to its pool on arrival, as the first car from CreateCar does.
		LeanTween.moveLocalX(tran.gameObject, dx2, d).onComplete = () => {
			poolCar.Enqueue(tran);
		};
	}

	public void ActionTrain() {
		next_time -= Time.deltaTime;

		if (next_time > 0) {
			return;
		}
		// Trains come every 2 to 5 times speed seconds and cover twice the lane width at twenty
		// times the speed. With speed 1.5, d = 28 / 30, about 0.93 s.
		next_time = speed * UnityEngine.Random.Range(2f, 5f);
		Transform tran = poolTrain.Dequeue();
		float dx = dir * -len*2;
		tran.localPosition = new Vector3(dx, 0.6f, posz);

		float dx2 = dir * len*2;

		float d = Mathf.Abs(dx - dx2) / (speed*20);

		tran.SendMessage("Set", dir);

		// The horn sounds a fifth of the way into the crossing.
		LeanTween.delayedCall(d/5,()=> {
			GSound.play("sfx_road_train", 1f);
		});

		LeanTween.moveLocalX(tran.gameObject, dx2, d).onComplete = () => {
			poolTrain.Enqueue(tran);
		};
	}
}
