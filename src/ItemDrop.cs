/*
 * Drop slot that ignores drops when hasObj is set. Otherwise it snaps the dragged ItemDrag onto
 * itself, records itself as that drag's target and assigns the dragged player to this slot's team
 * index.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemDrop : MonoBehaviour, IDropHandler
{
    public bool hasObj;
    public int  index;
    public void OnDrop(PointerEventData eventData)
    {
        if (hasObj) return;
        ItemDrag drag = eventData.pointerDrag.GetComponent<ItemDrag>();
        drag.isdrop = true;
        drag.drop = this;
        drag.rectTransform.position = transform.position;
        int pidx = drag.pidx;
        GData.data.players[pidx].teamIndex = index;
        GSound.play(C.sfx_drop);
    }
}
