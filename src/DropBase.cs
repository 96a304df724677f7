/*
 * A team slot that takes a dragged head: it sets the player's team to this slot's index and
 * advances the game flow once GData reports the teams ready.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DropBase : HudComBase, IDropHandler
{
    public bool hasObj;
    public int index;

    public override void Init()
    {
        base.Init();

        int len = name.Length - 1;
        // Only the last character is read, so "slot2" gives 2, and a name ending in a non-digit
        // makes int.Parse throw.
        index = int.Parse(string.Format("{0}", name[len]));
    }

    public void OnDrop(PointerEventData eventData)
    {
        // The slot holds a head while a player's team is this slot's index.
        hasObj = GData.GetTeamIdx(index) != -1;
        if (hasObj)
        {
            // Returning here leaves the item's isdrop false.
            return;
        }
        ItemDrag item = eventData.pointerDrag.GetComponent<ItemDrag>();
        item.isdrop = true;
        item.rectTransform.position = transform.position;
        int pidx = item.pidx;
        GData.data.players[pidx].teamIndex = index;
        GSound.play(C.sfx_drop);
        if (GData.CheckTeamReady())
        {
            GameFlow.Next();
        }
    }
}
