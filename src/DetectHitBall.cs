/*
 * Pushes a colliding ball directly away from this object with the configured football force and
 * plays the hit sound.
 */
using UnityEngine;

public class DetectHitBall : MonoBehaviour {
	private void OnCollisionEnter(Collision other) {
		if (other.gameObject.tag == "ball") {
			Vector3 dir = (other.transform.position - transform.position);
			// Zeroing y keeps the push horizontal whatever the height difference.
			dir.y = 0;
			other.rigidbody.AddForce(dir.normalized * C.config.force_hit_football);
			GSound.play(C.config.sfx_hit_football, 1f);
		}
	}
}
