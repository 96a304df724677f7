/*
 * Draggable player head. Starting a drag moves it under a higher ancestor so it can follow the
 * pointer over other UI, and clears isdrop and the linked ItemDrop's hasObj flag. Ending the drag
 * puts it back under its original parent at the local origin.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemDrag : MonoBehaviour,
    IBeginDragHandler, IDragHandler, IEndDragHandler    
{
    public bool isdrop; //是否放入容器中

    public RectTransform rectTransform;
    private Image img;

    public int index;
    public ItemDrop drop;

    public int pidx;

    public Transform orignalRoot;
    public Transform dragRoot;
    
    public void Start()
    {
        // Start always binds index 1; a later Init call from outside replaces it.
        Init(1);
    }

    public void Init(int idx)
    {
        index = idx;
        rectTransform = GetComponent<RectTransform>();
        img = GetComponent<Image>();
        orignalRoot = rectTransform.parent;
        // Goes four levels up, so the hierarchy must be at least that deep, or a
        // NullReferenceException is thrown here.
        dragRoot = rectTransform.parent.parent.parent.parent;
    }

    public void Show(int pidx)
    {
        this.pidx = pidx;
        
        var p = GData.data.players[pidx];
        img.sprite = GRes.Load<Sprite>($"{C.path_head}{p.head}");
        rectTransform.localPosition = Vector3.zero;
    }

    public void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        img.raycastTarget = false; //拖动过程中不响应事件,以保证能检测到drop
        isdrop = false;
        if (drop != null)
        {
            drop.hasObj = false;
        }
        
        rectTransform.parent = dragRoot;
    }

    public void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Screen coordinates are written straight to the world position, which lines up only on a
        // screen-space overlay canvas.
        rectTransform.position = eventData.position;
    }


    public void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        rectTransform.parent = orignalRoot;
        rectTransform.localPosition = Vector3.zero;
        img.raycastTarget = true;
    }
    
}
