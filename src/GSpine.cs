/*
 * Swaps a skeleton animation to the head skeleton for id, clamping negative ids to 0. It then
 * re-initializes the animation and loops idle01.
 */
using UnityEngine;
using Spine.Unity;

public class GSpine {
    public static void Play(SkeletonAnimation ske, int id, string name) {
        if (id < 0) {id = 0;}
        ske.skeletonDataAsset = GHead.Get(id);
        ske.Initialize(true);
        ske.state.SetAnimation(0, "idle01" ,true);
    }
}
