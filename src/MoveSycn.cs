/*
 * Follows the first child of sycnroot, and parks itself at (1000,1000,1000) when sycnroot has no
 * children. When it first sees a child, it reads that child's BoxCollider2D and sets its own first
 * child 0.2 plus half the collider's height above its origin.
 */
using UnityEngine;

public class MoveSycn : MonoBehaviour {
    public Transform sycnroot;
    public Transform tranchild;
    public BoxCollider2D box2d;

    // Use this for initialization
    void Start () {

        tranchild = transform.GetChild(0);
    }
	
	// Update is called once per frame
	void Update () {
        if (sycnroot.childCount == 0) {
            box2d = null;
            transform.position = Vector3.one * 1000;
            return;
        }
        Transform tran = sycnroot.GetChild(0);
        if (box2d == null) {
            box2d = tran.GetComponent<BoxCollider2D>();
            tranchild.localPosition = new Vector3(0, 0.2f+box2d.size.y/2, 0);
        }
        transform.position = tran.position;
    }

}
