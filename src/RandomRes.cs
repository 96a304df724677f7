/*
 * Set places a random flat sprite at a given point, flipped when the point is right of centre,
 * with a random sway radius of 0.05 to 0.2.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomRes : MonoBehaviour {
	public Transform tran;
	public float speed;
	public Vector3 startpos;
	public Vector3 randompos;
	public SpriteRenderer sp;
	public List<Sprite> sprites;

	public void Set(Vector3 pos) {
        int i = UnityEngine.Random.Range(0, sprites.Count);
		sp.sprite = sprites[i];
		int yaw = pos.x > 0 ? 180 : 0;
		sp.transform.eulerAngles = new Vector3(90, yaw, 0);
		speed = UnityEngine.Random.Range(0.05f, 0.2f);
		startpos = pos;
	}

	// Update is called once per frame
	void Update() {
		randompos.x = Mathf.Sin(Time.time) * speed;
		randompos.y = Mathf.Cos(Time.time) * speed;
		// The offset is added to startpos each frame, so the sway never drifts. Every instance
		// sways in phase because they all use Time.time. tran must be assigned beforehand, since
		// Set does not set it.
		tran.position = startpos + randompos;
	}
}
