/*
 * Bounces a colliding ball straight away from this wall on the horizontal plane, using the
 * configured wall force, and plays the hit sound.
 */
using UnityEngine;

public class DetectHitWall : MonoBehaviour {
	private void OnCollisionEnter(Collision other) {
		if (other.gameObject.tag == "ball") {
			Vector3 dir = (other.transform.position - transform.position);
			dir.y = 0;
			other.rigidbody.AddForce(dir.normalized * C.config.force_hit_wall);
			GSound.play(C.config.sfx_hit_football, 1f);
		}
	}
}
