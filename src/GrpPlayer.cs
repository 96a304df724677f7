/*
 * Builds one ItemSetPlayer row from the template for each entry in GData.data.players. Show and
 * Refresh then show only the rows whose player is active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GrpPlayer : GrpBase
{
    public List<ItemSetPlayer> items;
    public override void Init()
    {
        base.Init();

        int c = GData.data.players.Count;
        items = new List<ItemSetPlayer>(c);

        for (int i = 0; i < c; i++)
        {
            ItemSetPlayer item = GRes.Inst(this.item, root).AddComponent<ItemSetPlayer>();
            items.Add(item);
        }
        // The template is detached and destroyed so it is not counted as a row.
        this.item.transform.SetParent(null);
        GObj.Destroy(this.item);
    }

    public override void Show()
    {
        base.Show();
        int total_player = C.config.total_player;
        // Both loops index players and items up to C.config.total_player, so that value must not
        // exceed the player count.
        for(int i = 0; i < total_player; i++)
        {
            PlayerModel pd = GData.data.players[i];
            items[i].gameObject.SetActive(pd.active);
        }
    }

    public override void Refresh()
    {
        base.Refresh();
        int total_player = C.config.total_player;
        
        for (int i = 0; i < total_player; i++)
        {
            // As in Show, each row's own player decides whether it refreshes.
            PlayerModel pd = GData.data.players[i];
            ItemSetPlayer item = items[i];
            item.gameObject.SetActive(pd.active);
            if(pd.active)
            {
                item.Refresh();
            }
        }
    }
}
