/*
 * Builds one draggable head per saved player by cloning a template child. On each Show it resets
 * every player's team and shows only the heads of active players. The heads list is indexed the
 * same way as GData.data.players, so the two must keep the same order and at least the same
 * length.
 */
using System.Collections.Generic;
using UnityEngine;
public class FormationPanel : HudBase
{
    public List<ItemDrag> heads;
    public LocalSelect localSelect;

    public override void Bind()
    {
        InitPlayer();
        localSelect = GetComponentInChildren<LocalSelect>();
    }

    public void InitPlayer()
    {
        var root = transform.Find(C.path_group_player);
        // The first child is a template: it is cloned once per player and then handed to
        // GObj.Destroy.
        var item = root.GetChild(0).gameObject;
        var count = GData.data.players.Count;
        heads = new List<ItemDrag>(count);
        for (int i = 0; i < count; i++)
        {
            // The ItemDrag sits on the first child of each clone, not on the clone itself.
            var head = GRes.Inst(item, root).transform.GetChild(0).GetComponent<ItemDrag>();
            heads.Add(head);
            head.Init(i);
        }
        GObj.Destroy(item);
    }

    public override void Show()
    {
        base.Show();
        localSelect.Show();
        // Each head stands for its own player and starts back in the group, with no team yet.
        for (int i = 0; i < heads.Count; i++)
        {
            // This assumes players still has at least as many entries as it had when InitPlayer
            // built the heads.
            PlayerModel p = GData.data.players[i];
            p.teamIndex = -1;
            heads[i].transform.parent.gameObject.SetActive(p.active);
            heads[i].Show(i);
        }
    }
}
