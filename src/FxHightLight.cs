/*
 * Over whack_total_time, turns the sprite about z from 0 to angle at a constant rate and fades its
 * alpha up and back down.
 */
using UnityEngine;

public class FxHightLight : MonoBehaviour
{
    public float start_angle;
    public float angle;
    public float speed;
    public float t;
    public Vector3 cur;
    public SpriteRenderer sp;
    public float color_start = 0.3f;
    public float color_a;
    // Use this for initialization
    void Start()
    {
        speed = angle / C.config.whack_total_time;
        sp = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(t <= C.config.whack_total_time)
        {
            t += Time.deltaTime;
            cur.z = t * speed;
            transform.eulerAngles = cur;
            // Alpha starts at 0.3, peaks at 1.3 halfway through and falls back to 0.3 at the end.
            color_a = Mathf.Sin(t / C.config.whack_total_time * Mathf.PI) + color_start;
            sp.color = new Color(1, 1, 1, color_a);
        }
    }
}
