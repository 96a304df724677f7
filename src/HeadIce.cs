/*
 * Sets up the visual head that follows an ice puck. It picks a sprite by player index and loads a
 * Spine head skeleton that loops idle01.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class HeadIce : MonoBehaviour {
    public List<Sprite> sprites;
    public SpriteRenderer sp;
    public SpriteRenderer spr_head;
    public SkeletonAnimation ske_head;

    public void Init(int idx, int headIdx) {
        sp.sprite = sprites[idx];
        ske_head.skeletonDataAsset = GHead.Get(headIdx);
        ske_head.Initialize(true);
        ske_head.state.SetAnimation(0, "idle01", true);
    }
}
