/*
 * Builds one ItemPunishSelect for each entry of Game.punishList by cloning the template under
 * root, then destroys the template. Show makes every entry load its sprite and its localized name.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class GrpPunishSelectShow : GrpBase
{
    public List<ItemPunishSelect> items;
    
    public override void Init()
    {
        base.Init();
        var cnt = Game.punishList.Count;
        items = new List<ItemPunishSelect>(cnt);
        
        for (var i = 0; i < cnt; i++)
        {
            var res = GRes.Inst(item, root);
            var item0 = res.AddComponent<ItemPunishSelect>();
            item0.Init(i);
            items.Add(item0);
        }
        
        // Detaching first takes the template out of root's children at once, so only the clones
        // stay under root.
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
