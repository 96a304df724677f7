/*
 * Drives one racer's tap-to-advance movement: each "click_<player index>" message calls Jump,
 * which tweens the object 0.2 further along local z and plays the jump animation. Jump and Update
 * share jumpcount and jumptime. Quick enough taps build a streak that swaps the smoke puff for the
 * speed flame, and a pause longer than Game7Data.clicktime ends the streak.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActionMove : MonoBehaviour
{
    public Actor actor;
    public PlayerModel pdata;
    public float posz;
    public Transform tranFx;
    private ParticleSystem transpeedflame;

    private int jumpcount;
    private float jumptime;

    public void Start()
    {
        actor = GetComponent<Actor>();
        pdata = actor.pdata;
        // The key must match the one built in OnDestroy so that the same handler is removed.
        GMsg.Add(string.Format("click_{0}", pdata.index), Jump);
        posz = 0;

        LeanTween.moveLocalY(gameObject, 0.05f, 0.3f).setLoopPingPong();

        tranFx = GPool.Get("pool_smoke").Dequeue();

        transpeedflame = GPool.Get("pool_speedflame").Dequeue().GetComponent<ParticleSystem>();
        transpeedflame.transform.SetParent(transform);
        transpeedflame.transform.localPosition = Vector3.zero;
    }

    void OnDestroy()
    {
        GMsg.Remove(string.Format("click_{0}", pdata.index), Jump);
    }

    public void Jump()
    {
        // A tap within clicktime of the previous one extends the streak; otherwise the streak
        // restarts at 0. With clickcount 3, the fourth quick tap is the first to show the flame.
        if (Time.time - jumptime < Game7Data.clicktime)
        {
            jumpcount++;
        }
        else
        {
            jumpcount = 0;
        }
        jumptime = Time.time;

        Vector3 pos = transform.position;
        pos.z -= 0.3f;
        // posz accumulates the target, so five taps tween toward local z 1.0 even if earlier
        // tweens have not finished.
        posz += 0.2f;
        LeanTween.moveLocalZ(gameObject, posz, 0.2f);
        actor.AnimPlay("base.jump");

        if (jumpcount >= Game7Data.clickcount)
        {
            if (!transpeedflame.isPlaying)
            {
                transpeedflame.gameObject.SetActive(true);
                transpeedflame.Play();
            }
        }
        else
        {
            GFx.Play(tranFx, pos);
        }
    }

    public void Update()
    {
        if (Time.time - jumptime > Game7Data.clicktime)
        {
            jumpcount = 0;
            if (transpeedflame.isPlaying)
            {
                transpeedflame.Pause();
                transpeedflame.gameObject.SetActive(false);
            }
        }
    }
}
