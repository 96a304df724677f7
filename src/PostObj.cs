/*
 * Finds the PostProcessVolume on its object at Start. It also offers Damping, the same damped-wave
 * formula that FxLensScreen evaluates each frame.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class PostObj : MonoBehaviour
{

    public PostProcessVolume post;

    private void Start()
    {
        post = GetComponent<PostProcessVolume>();

    }

    private void Update()
    {
    }

    public void LensDistortion()
    {
    }

    //调试算法
    public float Damping(float t, float a, float b, float c = 1)
    {
        // Example: t = 0, a = 2, b = 3, c = 1 gives sin(π/3) ≈ 0.866, and e^-t then shrinks the
        // peaks as t grows.
        return c * Mathf.Sin(a * Mathf.PI * t + Mathf.PI / b) * Mathf.Exp(-t);
    }
}
