using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Draggable head for selection. It snaps back to slot position 1 on end drag or drop.
/// </summary>
public class ItemDragSelect : MonoBehaviour,
    IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public RectTransform rectTransform;
    public Image img;
    public int index; //世界索引

    public Transform orignalRoot; //拖拽起始父节点
    public Transform dragRoot; //拖拽中节点
    
    public bool isDrag; //是否正在拖拽

    public void Awake()
    {
        Init();
    }

    public void Init()
    {
        rectTransform = GetComponent<RectTransform>();
        orignalRoot = rectTransform.parent;
        // The drag layer is four parents up. Init runs in Awake, so the hierarchy must be in place
        // at that point.
        dragRoot = rectTransform.parent.parent.parent.parent;
    }

    public void SetIdx(int idx)
    {
        index = idx;
        // img is not looked up in Init, so it must be assigned before SetIdx is called.
        img.sprite = Game.img_heads[idx];
    }

    public void Show(int pidx)
    {
        var p = GData.data.players[pidx];
        img.sprite = GRes.Load<Sprite>($"{C.path_head}{p.head}");
        rectTransform.localPosition = Vector3.zero;
    }

    // ReSharper disable once InconsistentNaming
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Moved to the drag layer so it draws above sibling slots.
        rectTransform.parent = dragRoot;
        img.color = Color.white;
    }

    // ReSharper disable once InconsistentNaming
    public void OnDrag(PointerEventData eventData)
    {
        // Raycasts are turned off on every drag frame rather than at begin.
        img.raycastTarget = false;//拖动过程中不响应事件,以保证能检测到drop 
        // The screen point is converted through the HUD camera, which suits a camera-space canvas;
        // it keeps the head's depth from the camera, so the head stays on the canvas plane.
        Vector3 screenPos = eventData.position;
        screenPos.z = GHud.camera.WorldToScreenPoint(rectTransform.position).z;
        rectTransform.position = GHud.camera.ScreenToWorldPoint(screenPos);
    }


    // ReSharper disable once InconsistentNaming
    public void OnEndDrag(PointerEventData eventData)
    {
        Debug.Log("OnEndDrag: reset position and root.");
        rectTransform.parent = orignalRoot;
        rectTransform.localPosition = Vector3.zero;
        // Sibling index 1 keeps the head directly above the slot's first child, such as a
        // background.
        rectTransform.SetSiblingIndex(1);
        img.raycastTarget = true;
    }

    /// <summary>
    /// Called directly rather than by the EventSystem. It does the same reset as OnEndDrag.
    /// </summary>
    public void OnDrop()
    {
        Debug.Log("OnDrop: reset position and root.");
        rectTransform.parent = orignalRoot;
        rectTransform.localPosition = Vector3.zero;
        rectTransform.SetSiblingIndex(1);
        img.raycastTarget = true;
    }
}
