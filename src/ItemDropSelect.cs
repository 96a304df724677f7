/*
 * Drop target that ignores drags without ItemDragSelect. Otherwise it activates the dragged entry
 * for this slot, plays the drop sound and notifies the drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ItemDropSelect : MonoBehaviour, IDropHandler
{
    public int index;
    public void OnDrop(PointerEventData eventData)
    {
        var drag = eventData.pointerDrag.GetComponent<ItemDragSelect>();
        if (drag != null)
        {
            GData.ActivePlayer(index, drag.index);
            GSound.play(C.sfx_drop);
            drag.OnDrop();
        }
    }
}
