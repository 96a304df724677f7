/*
 * When a "ball"-tagged object hits this actor, it grays and removes the actor, announces the
 * finish and reports a score that is larger for earlier finishes.
 */
using UnityEngine;

public class DetectHitFinish : MonoBehaviour
{
    public float time;

    public void Start()
    {
        time = Time.time;
    }


    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "ball")
        {
            Actor actor = GetComponent<Actor>();
            actor.DeadGray();
            GSound.play(C.config.sfx_hit_football);

            GMsg.Invoke("finishone");
            GMsg<int>.Invoke("msg_win", actor.pdata.index);
            GObj.Destroy(gameObject);
            // A finish 12.34 s after Start gives int.MaxValue - 1234.
            actor.Finish(int.MaxValue - (int)((Time.time - time) * 100));
        }
    }
}
