/*
 * Holds an index and a sprite renderer, but its Start, OnEnable and Update are empty.
 */
using UnityEngine;

public class FollowHead : MonoBehaviour {
	public int idx;
	public SpriteRenderer sp;

	void Start() {
	}

	public void OnEnable() {

	}

	void Update() {
		
	}
}
