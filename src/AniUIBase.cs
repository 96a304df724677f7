/*
 * Each Show restarts the "anim_countdown" state on the Animator cached in Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class AniUIBase : HudComBase
{
    public Animator anim;

    public override void Init()
    {
        base.Init();
        anim = GetComponent<Animator>();
    }

    public override void Show()
    {
        base.Show();
        anim.Play("anim_countdown");
    }
}
