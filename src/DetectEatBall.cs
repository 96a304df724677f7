/*
 * When this actor touches a ball, its player scores one point, the ball is destroyed, and a sound
 * and effect play. Touching another Player only plays a bump sound.
 */
using UnityEngine;

public class DetectEatBall : MonoBehaviour {
	public Actor actor;

	private void Start() {
		actor = GetComponent<Actor>();
	}

	private void OnCollisionEnter(Collision other) {
		if (other.gameObject.tag == "ball") {
			GData.UpdateScore(actor.pdata,1);
			GObj.Destroy(other.gameObject);
			GSound.play("sfx_ball_eat", 1f);
			GFx.Play("pool_eatfx", transform.position);
        } else if (other.gameObject.tag == "Player") {
			GSfx.Play("sfx_ball_bump");
        }
	}
}
