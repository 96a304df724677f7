using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemDrop : MonoBehaviour, IDropHandler
{
    public bool hasObj;
    public int  index;
    public void OnDrop(PointerEventData eventData)
    {
        // A slot that already holds a player ignores further drops, so the dragged item keeps its
        // own handling.
        if (hasObj) return;
        ItemDrag iddrade = eventData.pointerDrag.GetComponent<ItemDrag>();
        iddrade.isdrop = true;
        iddrade.drop = this;
        iddrade.rectTransform.position = transform.position;
        int pidx = iddrade.pidx;
        // The slot's index becomes the team of the player the dragged item stands for.
        GData.data.players[pidx].teamIndex = index;
        GSound.play(C.sfx_drop);
    }
}
