/*
 * Fills the scroll view with one ItemGame per entry of Game.data.states, skipping entry 0, then
 * destroys the template. Show refreshes every game entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.U2D;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class ScvGame : ScvBase
{
    public List<ItemGame> games;

    public override void Init()
    {
        base.Init();
        
        var ls = Game.data.states;
        var cnt = ls.Count;
        games = new List<ItemGame>(cnt);
        // Because the loop starts at 1, games holds cnt - 1 entries and games[i] matches states[i
        // + 1].
        for (var i = 1; i < cnt; i++)
        {
            var res = GRes.Inst(item, root);
            var item1 = res.AddComponent<ItemGame>();
            item1.Init(ls[i]);
            games.Add(item1);
        }
        
        GObj.Destroy(item);
    }

    public override void Show()
    {
        base.Show();

        for (var i = 0; i < games.Count; i++)
        {
            games[i].Refresh();
        }
    }
}
