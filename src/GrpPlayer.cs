using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Creates one ItemSetPlayer row per player from the template, then removes the template.
/// </summary>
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
        // Detached before Destroy so the template is no longer a child of root this frame.
        this.item.transform.SetParent(null);
        GObj.Destroy(this.item);
    }

    public override void Show()
    {
        base.Show();
        int total_player = C.config.total_player;
        // play_idx never changes, so every row checks player 0's active flag.
        int play_idx = 0;
        for(int i = 0; i < total_player; i++)
        {
            // Reads items[i] up to total_player, so there must be at least that many players.
            PlayerModel pd = GData.data.players[play_idx];
            items[i].gameObject.SetActive(pd.active);
        }
    }

    public override void Refresh()
    {
        base.Refresh();
        int total_player = C.config.total_player;
        int play_idx = 0;
        
        for (int i = 0; i < total_player; i++)
        {
            // As in Show, only player 0's active flag decides which rows refresh.
            PlayerModel pd = GData.data.players[play_idx];
            ItemSetPlayer item = items[i];
            if(pd.active)
            {
                item.Refresh();
            }
        }
    }
}
