/*
 * Binds an ItemResualt to each of the first total_player children of root, keyed by slot index.
 * Show passes each active player's model to its slot and clears each inactive slot with Close, so
 * every slot is rewritten on every Show.
 */
using System.Collections.Generic;
using UnityEngine;

public class GrpResult : GrpBase
{
    public List<ItemResualt> itemList;

    public override void Init()
    {
        base.Init();
        var ls = GData.data.players;

        itemList = new List<ItemResualt>(C.config.total_player);
        for (var i = 0; i < C.config.total_player; i++)
        {
            var obj = root.GetChild(i).gameObject;
            var item0 = obj.AddComponent<ItemResualt>();
            item0.Init(i);
            itemList.Add(item0);
        }
    }

    public override void Show()
    {
        base.Show();
        
        for (var i = 0; i < C.config.total_player; i++)
        {
            var item0 = itemList[i];
            var p = GData.data.players[i];
            if (p.active)
            {
                item0.Show(p);
            }
            else
            {
                item0.Close();
            }
        }
    }
}
