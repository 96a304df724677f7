/*
 * Spine widget set up from its GameObject name, which is split on '@' into attribute key,
 * animation and loop flag. Refresh only swaps the skeleton data; Show also reinitialises the
 * skeleton and starts the animation on track 0.
 */
using Spine.Unity;
using UnityEngine;

public class SpiBase : HudComBase
{
    public string attri;
    public SkeletonGraphic ske;
    public string playAnim = "idle01";
    public bool loop = true;

    public override void Init()
    {
        base.Init();
        ske = GetComponent<SkeletonGraphic>();
        var ls = name.Split('@');
        attri = ls[0];
        if (ls.Length > 1)
        {
            playAnim = ls[1];
            // "hero@attack@once" gives attribute "hero" and animation "attack" with no loop; any
            // other third part, or none, loops.
            loop = ls.Length < 3 || ls[2] != "once";
        }
        Refresh();
    }

    public override void Show()
    {
        base.Show();
        Debug.Log(playAnim);
        ske.skeletonDataAsset = GAttri.Get<SkeletonDataAsset>(attri);
        ske.Initialize(true);
        ske.AnimationState.SetAnimation(0, playAnim, loop);
    }

    public override void Refresh()
    {
        base.Refresh();
        ske.skeletonDataAsset = GAttri.Get<SkeletonDataAsset>(attri);
    }
}
