/*
 * Shop scroll view with one ItemShop per entry of Game.data.shop, cloned from the template, which
 * is then destroyed. Show and Refresh both refresh each entry with its list position, so the order
 * of list must match the order of Game.data.shop.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class ScvShop : ScvBase
{
    public List<ItemShop> list;
    
    public override void Init()
    {
        base.Init();
        
        var ls = Game.data.shop;
        var cnt = ls.Count;
        list = new List<ItemShop>(cnt);
        for (var i = 0; i < cnt; i++)
        {
            var res = GRes.Inst(item, root);
            var item0 = res.AddComponent<ItemShop>();
            item0.Init(ls[i]);
            list.Add(item0);
        }
        
        GObj.Destroy(item);
    }

    public override void Show()
    {
        base.Show();
        for (var i = 0; i < list.Count; i++)
        {
            list[i].Refresh(i);
        }
    }


    public override void Refresh()
    {
        base.Refresh();
        
        for (var i = 0; i < list.Count; i++)
        {
            list[i].Refresh(i);
        }
    }
}
