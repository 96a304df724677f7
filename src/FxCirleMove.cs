/*
 * Moves the object once along the upper half of a circle of radius r around offset, from (-r, 0)
 * to (r, 0), over whack_total_time seconds.
 */
using UnityEngine;

public class FxCirleMove : MonoBehaviour
{
    public Vector3 offset;
    public float totalTime;
    public float t;
    public float r;
    public float x;
    public float y;
    public float speed;
    public Vector3 pos;
    public float endx;
    // Use this for initialization
    void Start()
    {
        totalTime = C.config.whack_total_time;
        // With r 2 and 10 s the speed is 0.4 units per second, so the object reaches the top (0,
        // 2) at 5 s.
        speed = 2 * r / totalTime;
        x = -r;
        endx = r;
    }

    // Update is called once per frame
    void Update()
    {
        if(t < totalTime)
        {
            t += Time.deltaTime;
            x = t * speed - r;
            if(t > totalTime)
            {
                // Clamping the last step keeps r*r - x*x from going negative under the square
                // root.
                x = endx;
            }
            y = Mathf.Sqrt(r * r - x * x);
            pos.x = x;
            pos.y = y;
            transform.position = pos + offset;
        }
    }
}
