/*
 * Head-selection list with one ItemSelectHead per id in GData.data.paid. Refresh updates the
 * existing heads and, when paid has grown, clones new heads for the added ids. It never removes
 * heads when paid shrinks. The template is hidden, not destroyed, because Refresh clones it again
 * later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// 选择角色面板
/// </summary>
public class ScvHead : ScvBase
{
    public List<ItemSelectHead> heads;
    
    public override void Init()
    {
        base.Init();

        var cnt = GData.data.paid.Count;
        heads = new List<ItemSelectHead>(cnt);
        for (var i = 0; i < cnt; i++)
        {
            var res = GRes.Inst(item, root);
            var item0 = res.AddComponent<ItemSelectHead>();
            var idx = GData.data.paid[i];
            item0.Init(idx);
            heads.Add(item0);
        }
        item.SetActive(false);

        Refresh();
    }

    public override void Refresh()
    {
        base.Refresh();
        
        var o_cnt = heads.Count;
        for (var i = 0; i < o_cnt; i++)
        {
            heads[i].Refresh();
        }

        if (heads.Count == GData.data.paid.Count) return;

        if (heads.Count < GData.data.paid.Count)
        {
            // With 3 heads and 5 paid ids, positions 3 and 4 get new heads; the template is shown
            // only during cloning and hidden again afterwards.
            item.SetActive(true);
            for (var i = heads.Count; i < GData.data.paid.Count; i++)
            {
                var res = GRes.Inst(item, root);
                var item0 = res.AddComponent<ItemSelectHead>();
                var idx = GData.data.paid[i];
                item0.Init(idx);
                heads.Add(item0);
            }
            item.SetActive(false);
        }
    }
}
