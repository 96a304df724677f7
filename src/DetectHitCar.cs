/*
 * When a ball hits this actor, the actor is greyed out and killone is sent for the round logic to
 * count. The actor is then destroyed, with the death effect and fail sound played at its position.
 */
using UnityEngine;

public class DetectHitCar : MonoBehaviour {
	private void OnCollisionEnter(Collision other) {
		if (other.gameObject.tag == "ball") {
			Actor a = this.GetComponent<Actor>();
			a.DeadGray();
			GSound.play(C.config.sfx_hit_football, 1f);
			GMsg.Invoke("killone");
			GObj.Destroy(this.gameObject);
            GFx.Play("pool_dead", transform.position);
            GSound.play("sfx_road_fail",1f);
		}
	}
}
