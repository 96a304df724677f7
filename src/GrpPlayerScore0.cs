/*
 * Builds one score row per configured player by cloning the inherited item template under root,
 * then destroys the template. Show hides the rows of inactive players and refreshes the active
 * ones by slot index. Refresh updates every row whether or not its player is active. Init must run
 * first, because both Show and Refresh index into items.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class GrpPlayerScore0 : GrpBase
{
    public List<ItemPlayerScore> items;

    public override void Init()
    {
        base.Init();
        
        var cnt = C.config.total_player;

        items = new List<ItemPlayerScore>(cnt);
        for (var i = 0; i < cnt; i++)
        {
            var res = GRes.Inst(item, root);
            var item0 = res.AddComponent<ItemPlayerScore>();
            item0.Init();
            items.Add(item0);
        }
        
        // The template is destroyed only after the loop, because every clone is copied from it.
        GObj.Destroy(item);
        
        Refresh();
    }

    public override void Show()
    {
        base.Show();
        
        for (var i = 0; i < C.config.total_player; i++)
        {
            var item0 = items[i];
            var b = GData.data.players[i].active;
            item0.gameObject.SetActive(b);
            if (b)
            {
                item0.Refresh(i);
            }
        }
    }

    public override void Refresh()
    {
        base.Refresh();

        var cnt = C.config.total_player;
        for (var i = 0; i < cnt; i++)
        {
            items[i].Refresh(i);
        }
    }
}
