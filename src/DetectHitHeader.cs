/*
 * Plays pool_hit at the first contact point on each collision with a box-tagged object.
 */
using UnityEngine;

public class DetectHitHeader : MonoBehaviour {
    void OnCollisionEnter(Collision other) {
        if (other.gameObject.tag == "box") {
            GFx.Play("pool_hit", other.contacts[0].point);
        }
    }
}
