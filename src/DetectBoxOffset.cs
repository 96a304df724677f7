/*
 * Remembers the last box-tagged object this 2D body touched and reports the horizontal offset to
 * it. float.MaxValue means no box has been touched yet.
 */
using UnityEngine;

public class DetectBoxOffset : MonoBehaviour {
    public Transform tranOther;

    void OnCollisionEnter2D(Collision2D other) {
        if (other.gameObject.tag == "box") {
            tranOther = other.gameObject.transform;
        }
    }

    public float GetOffset() {
        if (tranOther != null) {
            return tranOther.position.x - transform.position.x;
        }
        return float.MaxValue;
    }
}
