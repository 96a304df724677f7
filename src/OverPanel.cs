using System.Collections.Generic;
using UnityEngine;

public class OverPanel : HudBase
{
    public List<ItemEndScore> itemList;

    /// <summary>
    /// The first child is used as a template. It is cloned once per player and then destroyed, so
    /// only the clones remain.
    /// </summary>
    public override void Bind()
    {
        Transform tran = transform.Find("grp_player_result");
        GameObject obj = tran.GetChild(0).gameObject;
        itemList = new List<ItemEndScore>(C.config.total_player);
        for (int i = 0; i < C.config.total_player; i++)
        {
            ItemEndScore item = GRes.Inst(obj, tran).AddComponent<ItemEndScore>();
            item.Init(i);
            itemList.Add(item);
        }
        // Detached first, so the group's rows are the clones alone.
        obj.transform.SetParent(null);
        GObj.Destroy(obj);
    }

    public override void Show()
    {
        // Rows are filled before the group's own marks, so its loser mark wins over a tie for the
        // top.
        for (int i = 0; i < C.config.total_player; i++)
        {
            ItemEndScore item = itemList[i];
            PlayerModel pdata = GData.data.players[i];
            if (pdata.active)
                item.Show(pdata);
        }
        base.Show();
    }

}
