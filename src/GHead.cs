/*
 * Loads the Spine skeleton lists for heads and logos once in Init. Get indexes heads by id, and
 * GetLogo matches logos by name.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class GHead {
    private static List<SkeletonDataAsset> data;
    private static List<SkeletonDataAsset> logo;
    public static void Init() {
        data = GRes.Load<SpineHeadData>("data/spinehead").data;
        logo = GRes.Load<SpineHeadData>("data/spinelogo").data;
    }
    public static SkeletonDataAsset Get(int id) {
        return data[id];
    }

    public static SkeletonDataAsset GetLogo(string name) {
        for (int i = 0; i < logo.Count; i++) {
            // Only the first two characters of each asset name are compared, so a match needs name
            // to be exactly those two characters.
            if (logo[i].name.Substring(0, 2) == name) {
                return logo[i];
            }
        }
        Debug.LogWarning("can't find logo " + name);
        return logo[0];
    }
}
