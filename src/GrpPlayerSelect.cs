/*
 * Drives the player-selection slots. Each of the first total_player children gets an
 * ItemPlayerSelect bound to its slot index, which tints the slot and wires its remove button. Show
 * and Refresh forward to every slot, and each slot reads its own player from GData.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 玩家选择界面group
/// </summary>
public class GrpPlayerSelect : GrpBase
{
    public List<ItemPlayerSelect> items;

    public override void Init()
    {
        base.Init();
        var cnt = C.config.total_player;
        items = new List<ItemPlayerSelect>(cnt);
        for (var i = 0; i < cnt; i++)
        {
            var obj = transform.GetChild(i).gameObject;
            var item0 = obj.AddComponent<ItemPlayerSelect>();
            item0.Init(i);
            items.Add(item0);
        }
    }

    public override void Show()
    {
        base.Show();
        
        for (var i = 0; i < C.config.total_player; i++)
        {
            items[i].Show();
        }
    }

    public override void Refresh()
    {
        base.Refresh();
        
        for (var i = 0; i < C.config.total_player; i++)
        {
            items[i].Refresh();
        }
    }

}
