using UnityEngine;

public class Ball : MonoBehaviour {
    public Rigidbody rigid;

    public Vector3 targetForce;

    // Use this for initialization
    void Start () {
        rigid = GetComponent<Rigidbody>();
        transform.localPosition = Vector3.zero;
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        // Keeps applying the last force every physics step until it is replaced.
        rigid.AddForce(targetForce);
	}

    public void AddForce(Vector3 force) {
        targetForce = force;
    }
}
