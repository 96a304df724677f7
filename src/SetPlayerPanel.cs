/*
 * Declares head and root fields, but its Bind fills none of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class SetPlayerPanel : HudBase
{
    public List<ItemSelectHead> heads;
    public Transform root;
    public Transform root_p;
    public GameObject item;

    public override void Bind()
    {

    }
}
