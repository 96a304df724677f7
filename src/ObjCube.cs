/*
 * One stackable box in the pile game. Start stamps it with the current player's index and head,
 * turns gravity off and sets PingPongMove to sway it across build_cube_move_length. Drop reparents
 * it one level up and turns gravity on. Freeze then locks or frees it, and the first time it plays
 * a landing effect graded by the offset to the box it touched. HitGround parks the box far away as
 * a trigger.
 */
using System;
using UnityEngine;

public class ObjCube : MonoBehaviour {
    public Transform tran;
    public Rigidbody2D rigid;
    public Vector3 targetPos;
    public Action action;
    public bool isGround;
    public float t;
    public int idx;
    public int pidx;

    public bool isSleep {
        get {
            return rigid.velocity.magnitude < 0.1f;
        }
    }

    public float move_speed;

    public DetectBoxOffset detectBoxOffset;

    void Awake() {
        rigid = GetComponent<Rigidbody2D>();
    }

    // Use this for initialization
    void Start () {
        rigid.gravityScale = 0;
        tran = transform;
        idx = GData.curidx;
        pidx = GData.CurPlayer.index;
        targetPos = tran.position;
        tran.localEulerAngles = Vector3.zero;

        action = PingPongMove;
        tran.GetChild(0).GetComponent<SpriteRenderer>().sprite = GRes.Load<Sprite>(C.path_head + GData.CurPlayer.head);
        tran.GetChild(1).GetComponent<SpriteRenderer>().sprite = GRes.Load<Sprite>("colors/img_boxbg"+GData.CurPlayer.index);

        move_speed = GFun.Calculate("fun_move_speed") + C.config.build_cube_move_speed;
        detectBoxOffset = gameObject.AddComponent<DetectBoxOffset>();
    }
	
	// Update is called once per frame
	void Update () {
        if (action != null) {
            action();
        }
    }

    /// <summary>
    /// 拖动
    /// </summary>
    /// <param name="offset_x"></param>
    public void MoveTo(float offset_x) {
        targetPos.x = offset_x;
    }

    public void PingPongMove() {
        t+=Time.deltaTime;
        // Example: with a length of 4, PingPong runs 0 to 4 and back, so targetPos.x swings
        // between -2 and 2. The box eases toward it at five times deltaTime.
        targetPos.x = Mathf.PingPong(t* move_speed, C.config.build_cube_move_length) - C.config.build_cube_move_length / 2;
        tran.position = Vector3.Lerp(tran.position, targetPos, Time.deltaTime * 5);
    }

    public void Drag() {
        if (Vector3.Distance(tran.position, targetPos) > 0.01f) {
            // targetPos is in world space, as Start and PingPongMove set it.
            rigid.position = (Vector2)targetPos;
        }
    }

    public void Drop() {
        action = null;
        // SetParent keeps the world position here, so the box leaves the spawn point's transform
        // without jumping.
        tran.SetParent(tran.parent.parent);
        rigid.velocity = Vector3.zero;
        rigid.gravityScale = 1;
    }

    public void Freeze(bool isFreeze) {
        rigid.constraints = (isFreeze ? RigidbodyConstraints2D.FreezeAll : RigidbodyConstraints2D.None);

        // detectBoxOffset.enabled records whether the landing effect has already played.
        if (detectBoxOffset.enabled) {
            float d = detectBoxOffset.GetOffset();
            int fxIdx = GetFxIndex(d);
            if (fxIdx >= 0) {
                GSound.play(Game0Data.boxhitsfx[fxIdx]);
                GFx.Play(Game0Data.boxhitfx[fxIdx], tran.position);
                GFx.Play("pool_glow", tran.position);
            } else {
                GSound.play("sfx_box_coincide");
            }
            detectBoxOffset.enabled = false;
        }
    }

    int GetFxIndex(float off) {
        off = Mathf.Abs(off);
        // The first threshold greater than the absolute offset picks the effect, and -1 means none
        // did. An untouched box reports float.MaxValue, so it lands on -1 unless a threshold is
        // infinite.
        for (int i = 0; i < Game0Data.boxhitper.Count; i++) {
            if (off < Game0Data.boxhitper[i]) {
                return i;
            }
        }
        return -1;
    }

    public void HitGround() {
        isGround = true;
        rigid.gravityScale = 0;
        rigid.velocity = Vector2.zero;
        // Moving the box to -1000 and making it a trigger takes it out of the stack's physics. The
        // next scoring pass removes it.
        tran.position = Vector3.one * -1000f;
        GetComponent<Collider2D>().isTrigger = true;

        GDevice.Vibrate();
        GSound.play("sfx_pop", UnityEngine.Random.Range(0.5f, 1));
    }
}
