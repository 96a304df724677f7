/*
 * Gives the rigidbody one random horizontal velocity at start. Integer Range gives each axis a
 * whole value from -5 to 4.
 */
using UnityEngine;

public class BallRandomMove : MonoBehaviour {
	public Rigidbody rigid;
	public void Start() {
		rigid = this.GetComponent<Rigidbody>();
		rigid.velocity = new Vector3(UnityEngine.Random.Range(-5, 5), 0f , UnityEngine.Random.Range(-5, 5));
	}
}
