/*
 * Physics-driven player piece. Init subscribes to its own move channel and to the shared over
 * message, spawns a separate head object and resets the body. Move stores the latest force,
 * FixedUpdate applies it each physics step under a speed cap, and Update keeps the head on the
 * body, facing along that force. Over sets isOver, which stops both FixedUpdate and the head
 * update, and OnDestroy unsubscribes the same handlers.
 */
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;

public class Actor : MonoBehaviour
{

    public Rigidbody rigid;
    public Vector3 targetForce;
    public int index;
    public Transform tranHead;
    /// <summary>
    /// 玩家数据
    /// </summary>
    public PlayerModel pdata;
    public SpriteRenderer headSprite;
    public SkeletonAnimation headSke;

    public bool isOver = false;

    public Animator anim;

    public void Init(PlayerModel pdata, int index)
    {
        this.pdata = pdata;
        this.index = index;
        GMsg<Vector3>.Add($"move_{pdata.index}", Move);
        GMsg.Add("over", Over);
        rigid = GetComponent<Rigidbody>();
        rigid.WakeUp();
        GClass.SetColor(gameObject, C.colors[pdata.index]);

        // The head is spawned under the actor's parent rather than under the actor, so it does not
        // inherit the actor's transform and UpdateHead has to move it by hand.
        tranHead = GRes.Inst("obj/head", transform.position, Vector3.zero, transform.parent).transform;
        anim = tranHead.GetComponent<Animator>();
        headSke = tranHead.GetChild(1).GetComponent<SkeletonAnimation>();
        GSpine.Play(headSke, pdata.head, "idle01");

        isOver = false;
        Reset();

    }

    public void Reset()
    {
        rigid.velocity = Vector3.zero;
        transform.localPosition = Vector3.zero;
    }


    void Move(Vector3 force)
    {
        targetForce = force;
    }


    private void FixedUpdate()
    {
        if (isOver)
        {
            return;
        }

        rigid.AddForce(targetForce);

        // The clamp keeps the direction: a speed of 12 with a maximum of 8 becomes the same vector
        // scaled down to length 8.
        if (rigid.velocity.magnitude > C.config.velocity_move_max)
            rigid.velocity = rigid.velocity.normalized * C.config.velocity_move_max;
    }

    private void Update()
    {
        UpdateHead();
    }

    /// <summary>
    /// 头部跟随动作
    /// </summary>
    public void UpdateHead()
    {
        if (isOver)
        {
            return;
        }
        tranHead.position = rigid.position;
        tranHead.LookAt(tranHead.position + targetForce);
    }

    void Over()
    {
        isOver = true;
        
        rigid.velocity = Vector3.zero;
        rigid.Sleep();
        Debug.Log("isOver");
    }

    public void DeadGray()
    {
        Color c = Color.red;
        c.a = 0.4f;
    }

    private void OnDestroy()
    {
        // This needs pdata from Init to rebuild the same channel name that Init subscribed to.
        GMsg<Vector3>.Remove($"move_{pdata.index}", Move);
        GMsg.Remove("over", Over);
    }

    public void Finish(int score)
    {
        pdata.score = score;
    }

    public void AnimPlay(string state_name)
    {
        anim.Play(state_name, 0, 0);
    }
}
