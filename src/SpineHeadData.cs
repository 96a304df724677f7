/*
 * A ScriptableObject asset that holds a list of Spine skeleton data assets.
 */
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SpineHeadData : ScriptableObject
{
    public List<SkeletonDataAsset> data;
}
