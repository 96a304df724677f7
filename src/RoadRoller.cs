/*
 * Keeps a ring of road_count lanes ahead of the MoveRoller. Start builds lanes at depths 0 to
 * road_count - 1. Each time roller.s passes the next whole mark, starting from 5, the oldest lane
 * is reset road_count units further on. Update also runs every lane's spawning each frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoadRoller : MonoBehaviour {
	public PoolObj carPool;
	public MoveRoller roller;
	public int road_count = 20;
	public float n = 0;
	public int idx = 0;
	public List<Road> roads;

	public int RandomDir() {
		return UnityEngine.Random.value > 0.5f ? 1 : -1;
	}

	public float RandomSpeed() {
		return UnityEngine.Random.Range(1f, 3);
	}

	public static int auto_idx = 0;
	public static int next_no_car = 0;
	public CREnum GetRoadType() {
		auto_idx++;
		// A rail lane can only follow a grass lane, with half chance, and it delays the next grass
		// lane by one. Otherwise a grass lane comes once auto_idx reaches next_no_car, and a new
		// gap of 2 to 5 is drawn. cur starts as none, so the first lane may be rail.
		if (cur == CREnum.none && UnityEngine.Random.value > 0.5f) {
			next_no_car++;
			cur = CREnum.rail;
		} else if (auto_idx >= next_no_car) {
			auto_idx = 0;
			next_no_car = UnityEngine.Random.Range(2, 6);
			cur = CREnum.none;
		} else {
			cur = CREnum.car;
		}
		return cur;
	}
	public CREnum cur = CREnum.none;
	public void Start() {
		next_no_car = UnityEngine.Random.Range(1, 5);
		n = 5;
		roads = new List<Road>(road_count);
		for (int i=0;i<road_count; i++) {
			Road r = new Road(i, RandomDir(), RandomSpeed(), GetRoadType());
			roads.Add(r);
		}
	}

	void Update() {
		// One lane moves per unit travelled. With 20 lanes, the lane at depth 0 jumps to 20.
		if (roller.s > n) {
			n++;
			Road r = roads[idx];
			r.Reset(r.posz + road_count, RandomDir(), RandomSpeed(), GetRoadType());
			idx++;
			if (idx >= road_count) {
				idx = 0;
			}
			if (UnityEngine.Random.value>0.5f) {
				GSound.play("sfx_road_whistle", 1f);
			}
			
		}

		for (int i=0;i<road_count; i++) {
			roads[i].Update();
		}
	}
}
