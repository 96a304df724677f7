/*
 * Moves its actor one unit forward in local Z on each click message for its player index, while a
 * looping tween bobs it up and down. Start and OnDestroy add and remove Jump under the same key.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActionJump : MonoBehaviour {
	public Actor actor;
	public PlayerModel pdata;
	public float posz = 0;
	// Start is called before the first frame update
	public void Start()
    {
		actor = GetComponent<Actor>();
		pdata = actor.pdata;
		GMsg.Add(string.Format("click_{0}", pdata.index),Jump);
		posz = 0;
		LeanTween.moveLocalY(this.gameObject, 0.05f, 0.3f).setLoopPingPong();
	}

	void OnDestroy() {
		GMsg.Remove(string.Format("click_{0}", pdata.index), Jump);
	}

	public void Jump() {
		GSound.play("sfx_road_move", 1f);
		posz+=1f;
		// The point is scored only when the 0.2 s tween finishes. posz accumulates, so a third
		// click targets Z = 3.
		LeanTween.moveLocalZ(this.gameObject,posz, 0.2f).onComplete=()=> {
			GData.UpdateScore(pdata, 1);
		};
		actor.AnimPlay("base.jump");
	}

}
