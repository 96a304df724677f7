/*
 * A draggable head icon for player pidx. It follows the pointer while dragged and snaps back to
 * its slot's origin unless a drop handler sets isdrop before the drag ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragBase : HudComBase, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public bool isdrop;
    public RectTransform rectTransform;
    Image img;
    public int index;
    public ItemDrop drop;
    public int pidx;
    public override void Init()
    {
        base.Init();
        index = transform.GetSiblingIndex();
        rectTransform = GetComponent<RectTransform>();
        img = GetComponent<Image>();
    }

    public void Show(int pidx)
    {
        this.pidx = pidx;
        PlayerModel pd = GData.data.players[pidx];
        img.sprite = GRes.Load<Sprite>(string.Format("{0}{1}", C.path_head, pd.head));
        rectTransform.localPosition = Vector3.zero;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // With raycasts off, the pointer reaches the drop target under the icon, which then gets
        // OnDrop; OnEndDrag turns raycasts back on.
        img.raycastTarget = false;
        isdrop = false;

        if (drop != null)
        {
            // Starting a drag frees the slot the icon was in.
            drop.hasObj = false;
        }
    }
    public void OnDrag(PointerEventData eventData)
    {
        rectTransform.position = GHud.camera.ScreenToWorldPoint(eventData.position);
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        if (!isdrop)
        {
            // A drag that no handler accepted returns the icon to its slot's origin.
            rectTransform.localPosition = Vector3.zero;
        }
        img.raycastTarget = true;
    }
}
