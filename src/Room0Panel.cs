/*
 * Score panel that clones its template row once per player slot and then destroys the template.
 * Show sets each row's visibility from the slot's active flag and refreshes it. Refresh updates
 * only the active rows and leaves visibility alone.
 */
using System.Collections.Generic;
using UnityEngine;

public class Room0Panel : HudBase
{
    public List<ItemPlayerScore> items;
    public override void Bind()
    {
        Transform tran = transform.Find(C.path_group_player);
        GameObject obj = tran.GetChild(0).gameObject;
        items = new List<ItemPlayerScore>(C.config.total_player);
        for (int i = 0; i < C.config.total_player; i++)
        {
            var item = GRes.Inst(obj, tran).AddComponent<ItemPlayerScore>();
            item.Init();
            items.Add(item);
        }
        GObj.Destroy(obj);
    }

    public override void Show()
    {
        base.Show();
        List<PlayerModel> players = GData.data.players;
        for (int i = 0; i < C.config.total_player; i++)
        {
            var item = items[i];
            item.gameObject.SetActive(players[i].active);
            // The slot number i is passed on, so row i always shows slot i.
            if (players[i].active)
                item.Refresh(i);
        }
    }

    public override void Refresh()
    {
        base.Refresh();
        List<PlayerModel> players = GData.data.players;
        for (int i = 0; i < C.config.total_player; i++)
        {
            var item = items[i];
            if (players[i].active)
                item.Refresh(i);
        }
    }
}
