/*
 * Gives each of the first total_player children an ItemPlayerShow initialised with its slot index.
 * Show and Refresh forward to every slot in order. Both need Init to have filled items first, and
 * the transform needs at least total_player children, or GetChild throws.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class GrpPlayersShow : GrpBase
{
    public List<ItemPlayerShow> items;

    public override void Init()
    {
        base.Init();
        
        var cnt = C.config.total_player;
        items = new List<ItemPlayerShow>(cnt);
        for (var i = 0; i < cnt; i++)
        {
            var obj = transform.GetChild(i).gameObject;
            var item0 = obj.AddComponent<ItemPlayerShow>();
            item0.Init(i);
            items.Add(item0);
        }
        
    }

    public override void Show()
    {
        base.Show();

        var cnt = C.config.total_player;
        for (var i = 0; i < cnt; i++)
        {
            items[i].Show();
        }
    }

    public override void Refresh()
    {
        base.Refresh();
        
        var cnt = C.config.total_player;
        for (var i = 0; i < cnt; i++)
        {
            items[i].Refresh();
        }
    }
}
