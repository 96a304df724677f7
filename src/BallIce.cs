/*
 * Drives one player's ice puck. On start it takes the current player's index, tints itself in that
 * player's colour, spawns a separate head object and adds a hit-effect listener. The head is not
 * parented to the puck, so Update copies the puck's position and rotation onto it each frame.
 */
using UnityEngine;

public class BallIce : MonoBehaviour {
    public Rigidbody rigid;
    public int pidx;
    public bool isScore;
    public Transform tranHead;
    public DetectHitHeader detect;

    /// <summary>
    /// Reading this property has a side effect: below a speed of 0.1 it calls OnFreeze.
    /// </summary>
    public bool isSleep {
        get {
            if (rigid.velocity.magnitude < 0.1f) {
                OnFreeze();
                return true;
            }
            return false;
        }
    }

    void Awake() {
        rigid = GetComponent<Rigidbody>();
    }

    // Use this for initialization
    void Start () {
        transform.localPosition = Vector3.zero;
        PlayerModel model = GData.CurPlayer;
        pidx = model.index;
        GClass.SetColor(gameObject, C.colors[model.index]);
        tranHead = GRes.Inst("obj/headice", transform.position, Vector3.zero, transform.parent).transform;
        tranHead.GetComponent<HeadIce>().Init(model.index, model.head);
        detect = gameObject.AddComponent<DetectHitHeader>();
    }

    public void AddForce(Vector3 force) {
        rigid.AddForce(force);
        GSound.play("sfx_cup_slide");
    }

    public void HitGround() {
        transform.localScale = Vector3.one * 0.8f;
        tranHead.localScale = Vector3.one * 0.80f;
        GSound.play("sfx_cup_drop");
    }

    public void EnterArea() {
        Debug.Log("EnterArea");
        isScore = true;
        GSound.play("sfx_cup_region");
    }

    public void ExitArea() {
        Debug.Log("ExitArea");
        isScore = false;
    }

    public void OnFreeze() {
        // detect.enabled serves as a once-only flag, so the freeze work runs only once per puck.
        if (detect.enabled) {
            Debug.Log("OnFreeze "+name);
            detect.enabled = false;
            // When the resting head's local z is below 1.7, the puck and its head are taken out of
            // play, and isScore is left as it was.
            if (tranHead.localPosition.z < 1.7f) {
                gameObject.SetActive(false);
                tranHead.gameObject.SetActive(false);
            }
        }
    }

    void Update() {
        tranHead.position = rigid.position;
        tranHead.eulerAngles = transform.eulerAngles;

    }
}
