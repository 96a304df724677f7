/*
 * Plays the anim_score clip when the score message matching this object's idx is sent. OnDestroy
 * removes the handler.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimMsg : MonoBehaviour {
	public int idx;
	public Animator anim;
	// Start is called before the first frame update
	void Start() {
		anim = GetComponent<Animator>();
		GMsg.Add(string.Format("msg_anim_score{0}", idx), Play);
	}

	private void OnDestroy() {
		GMsg.Remove(string.Format("msg_anim_score{0}", idx), Play);
	}

	private void Play() {
		anim.Play("anim_score");
	}
}
