/*
 * Sets root to the content under the first child and takes content's first child as the item
 * template, then lifts that template out of content.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScvBase : HudComBase
{
    public override void Init()
    {
        base.Init();

        root = transform.GetChild(0).Find("content");
        item = root.GetChild(0).gameObject;
        item.transform.SetParent(item.transform.parent.parent);
    }
}
