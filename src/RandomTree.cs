using UnityEngine;

/// <summary>
/// Same circling motion as RandomRes, but anchored at the position it had in Start.
/// </summary>
public class RandomTree : MonoBehaviour {
	public Transform tran;
	public float speed;
	public Vector3 startpos;
	public Vector3 randompos;

	// Start is called before the first frame update
	void Start() {
		tran = this.transform;
		speed = UnityEngine.Random.Range(0.05f, 0.2f);
		startpos = tran.position;
	}

	// Update is called once per frame
	void Update() {
		randompos.x = Mathf.Sin(Time.time) * speed;
		// x and y move, so the tree sways on the sprite plane, not along the road.
		randompos.y = Mathf.Cos(Time.time) * speed;
		tran.position = startpos + randompos;
	}
}
