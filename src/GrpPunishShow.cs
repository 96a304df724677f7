/*
 * Creates one ItemPunishShow for each Game.punishList entry from the item template, then unparents
 * and destroys that template. Show asks every entry to draw its punishment.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class GrpPunishShow : GrpBase
{
    public List<ItemPunishShow> items;
    
    public override void Init()
    {
        base.Init();
        var cnt = Game.punishList.Count;
        items = new List<ItemPunishShow>(cnt);
        
        for (var i = 0; i < cnt; i++)
        {
            var res = GRes.Inst(item, root);
            var item0 = res.AddComponent<ItemPunishShow>();
            item0.Init(i);
            items.Add(item0);
        }
        
        // Unparenting before GObj.Destroy removes the template from root's child list immediately,
        // so only the clones remain under root.
        item.transform.SetParent(null);
        GObj.Destroy(item);
    }

    public override void Show()
    {
        base.Show();
        
        var cnt = Game.punishList.Count;
        for (var i = 0; i < cnt; i++)
        {
            items[i].Show();
        }
    }
}
