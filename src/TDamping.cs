/*
 * Moves this object along x as a damped sine of elapsed time and logs each value.
 */
using UnityEngine;

public class TDamping : MonoBehaviour
{
    public float a = 2;
    public float b = 3;
    public float c = 2;
    public float t = 0;
    void Start()
    {
    }

    void Update()
    {
        var x = Damping();
        Debug.Log(x);
        transform.position = new Vector3(x, 0, 0);
    }

    public float Damping()
    {
        t = t + Time.deltaTime;
        // With the defaults, x starts near 1.73, swings once per second and shrinks by a factor of
        // e each second.
        return c * Mathf.Sin(a * Mathf.PI * t + Mathf.PI / b) * Mathf.Exp(-t);
    }
}
