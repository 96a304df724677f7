/*
 * Attaches an ItemPlayerScore1 to each of the first total_player children of this transform, so
 * the layout needs at least that many children. Show sets each row's visibility from its player's
 * active flag and fills active rows with the player model. Refresh updates active rows only and
 * leaves visibility as it is.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class GrpPlayerScore1 : GrpBase
{
    public List<ItemPlayerScore1> items;

    public override void Init()
    {
        base.Init();
        
        var cnt = C.config.total_player;
        items = new List<ItemPlayerScore1>(cnt);
        for (var i = 0; i < cnt; i++)
        {
            var obj = transform.GetChild(i).gameObject;
            var item1 = obj.AddComponent<ItemPlayerScore1>();
            item1.Init();
            items.Add(item1);
        }

        Refresh();
    }

    public override void Show()
    {
        base.Show();
        
        for (var i = 0; i < C.config.total_player; i++)
        {
            var p = GData.data.players[i];

            // Only Show changes visibility, so a player who becomes active later stays hidden
            // through Refresh calls until Show runs again.
            items[i].gameObject.SetActive(p.active);
            if (p.active)
            {
                items[i].Refresh(p);
            }
        }
    }
    
    public override void Refresh()
    {
        base.Refresh();
        
        for (var i = 0; i < C.config.total_player; i++)
        {
            var p = GData.data.players[i];
            if (p.active)
            {
                items[i].Refresh(p);
            }
        }
    }
    
}
