/*
 * Plays a bump sound effect whenever this object collides with anything tagged "box".
 */
using UnityEngine;

public class DetectHitPlayer : MonoBehaviour
{

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "box")
        {
            GSfx.Play("sfx_ball_bump");
        }
    }
}
