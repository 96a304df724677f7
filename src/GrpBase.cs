/*
 * Init takes the first child as the row template for derived groups and keeps it in the inherited
 * item field.
 */
using UnityEngine;
using UnityEngine.UI;

public class GrpBase : HudComBase
{
    public override void Init()
    {
        base.Init();
        root = transform;
        item = root.GetChild(0).gameObject;
        item.transform.SetParent(item.transform.parent);
    }
}
