/*
 * Plays a damped wave on a post-process volume's lens distortion, with a matching chromatic
 * aberration. The message msg_ui_fx calls Reset, which restarts time and enables both effects.
 * Update then advances t each frame until the wave comes within endcheck of zero, and End sets t
 * to -1, zeroes the distortion and disables both effects. floatP and boolP are single parameter
 * objects that are reused for every override.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class FxLensScreen : MonoBehaviour
{
    /// <summary>
    /// a sets how fast the wave swings, b sets its starting phase as PI/b, c scales the distortion,
    /// and d scales the aberration.
    /// </summary>
    public float a = 2;
    public float b = 3;
    public float c = 1;
    public float d = 0.3f;
    public float endcheck = 0.01f;
    public PostProcessVolume post;
    public LensDistortion lensdDis;
    public ChromaticAberration chromaticAberration;
    public FloatParameter floatP;
    public BoolParameter boolP;
    /// <summary>
    /// Because t starts at 0 and not at -1, the wave also plays once from the first frame without
    /// any message.
    /// </summary>
    public float t = 0;

    void Start()
    {
        post = GetComponent<PostProcessVolume>();
        lensdDis = post.profile.GetSetting<LensDistortion>();
        chromaticAberration = post.profile.GetSetting<ChromaticAberration>();
        GMsg.Add("msg_ui_fx", Reset);

    }

    void Update()
    {
        // A value of -1 marks the effect as stopped.
        if (t == -1) { return; }
        t += Time.deltaTime;
        // Example with the defaults at t = 0: 1 · sin(π/3) · e^0 ≈ 0.866. The e^-t factor shrinks
        // each later peak.
        floatP.value = c * Mathf.Sin(a * Mathf.PI * t + Mathf.PI / b) * Mathf.Exp(-t);
        // The effect ends once the curve comes within endcheck of zero.
        if (Mathf.Abs(floatP.value) <= endcheck)
        {
            End();
        }
        lensdDis.intensity.Override(floatP);
        // The aberration uses the wave's size divided by c and scaled by d, so with the defaults
        // it is at most 0.3.
        floatP.value = Mathf.Abs(floatP.value) / c * d;
        chromaticAberration.intensity.Override(floatP);
    }

    public void End()
    {
        // Setting t to -1 is what stops Update from running the wave.
        t = -1;
        floatP.value = 0;
        lensdDis.intensity.Override(floatP);
        boolP.value = false;
        chromaticAberration.enabled.Override(boolP);
        lensdDis.enabled.Override(boolP);
    }

    public void Reset()
    {
        t = 0;
        boolP.value = true;
        chromaticAberration.enabled.Override(boolP);
        lensdDis.enabled.Override(boolP);
    }
}
