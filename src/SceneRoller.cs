/*
 * Scrolls scenery boxes along with the MoveRoller. Start clones boxroot's first child into
 * pool_count boxes spaced each_size apart. When roller.s passes the next each_size mark, Update
 * moves the oldest box pool_count * each_size ahead and rebuilds its strips, while easing this
 * object toward roller.s in Z.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneRoller : MonoBehaviour {
	public MoveRoller roller;
	public List<Transform> boxs;
	public Transform boxroot;
	public float n;
	public int idx;
	public Vector3 pos;
	public float each_size = 5;
	public int pool_count = 3;
	public float size_len;
	private void Awake() {
		GPool.Init();
	}

	public void Start() {
		pos = this.transform.position;
		boxs.Add(boxroot.GetChild(0));
		for (int i=1; i<pool_count; i++) {
			Transform t = GRes.Inst(boxs[0].gameObject, boxroot, Vector3.zero).transform;
			t.localPosition = new Vector3(0, 0, each_size * i);
			boxs.Add(t);
		}
	}

	void Update() {
		if (roller.s >= n) {
			n += each_size;
			Transform b = boxs[idx];
			Vector3 pos = b.localPosition;
			// For example, with 3 boxes of size 5, the box at 0 moves to 15.
			pos.z += pool_count * each_size;
			b.localPosition = pos;
			CreateBoxRoad(idx);
			idx++;
			if (idx >= 3) {
				idx = 0;
			}
		}
		pos.z = roller.s;
		this.transform.position = Vector3.Lerp(this.transform.position, pos, Time.deltaTime * 5f);
	}

	public void CreateBoxRoad(int idx) {
		float len = each_size;
		Transform tran = boxs[idx];
		// Fills each_size units of depth with child strips 1 or 2 long and hides the leftover
		// children. With 5 units and lengths 2, 1, 2, strips sit at z 0.5, 2 and 3.5, and children
		// 3 and 4 are hidden. When 1 unit is left, the length is forced to 1.
		for (int i=0;i<each_size; i++) {
			Transform r = tran.GetChild(i);
			bool active = len > 0;
			r.gameObject.SetActive(active);
			if (active) {
				int num = len == 1 ? 1 : UnityEngine.Random.Range(1, 3);
				r.localScale = new Vector3(size_len, 1f, num);
				float tmp = num == 2 ? 0.5f : 0;
				r.localPosition = new Vector3(0f, 0f, each_size - len + tmp);
				len -= num;
			}
		}
	}

}
