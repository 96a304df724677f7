/*
 * Uses a fixed layout of score rows, putting one ItemPlayerScore on each child of this transform
 * by player slot; Init also destroys the inherited item object. Show sets each row's visibility
 * from the player's active flag and refreshes the active rows. Refresh updates only the active
 * rows and does not touch visibility.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class GrpPlayerScore2 : GrpBase
{
    public List<ItemPlayerScore> items;

    public override void Init()
    {
        base.Init();
        var cnt = C.config.total_player;
        items = new List<ItemPlayerScore>(cnt);
        for (var i = 0; i < cnt; i++)
        {
            var obj = transform.GetChild(i).gameObject;
            var item0 = obj.AddComponent<ItemPlayerScore>();
            item0.Init();
            items.Add(item0);
        }
        
        GObj.Destroy(item);
        
        Refresh();
    }

    public override void Show()
    {
        base.Show();
        for (var i = 0; i < C.config.total_player; i++)
        {
            var item0 = items[i];
            var p = GData.data.players[i];
            item0.gameObject.SetActive(p.active);
            if (p.active)
            {
                item0.Refresh(i);
            }
        }
    }

    public override void Refresh()
    {
        base.Refresh();
        
        // Rows receive the slot index rather than the player model, so an ItemPlayerScore finds
        // its player from that index.
        var ls = GData.data.players;
        var cnt = C.config.total_player;
        for (var i = 0; i < cnt; i++)
        {
            var item0 = items[i];
            if ( ls[i].active)
            {
                item0.Refresh(i);
            }
        }
    }
}
