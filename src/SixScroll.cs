/*
 * Drags its first child's RectTransform. A drag sets the target to the content's position at drag
 * start plus the pointer's travel, and Update eases the content toward that target. dir keeps the
 * last drag's travel after release, and the grid reads it to choose which side wraps.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SixScroll : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public RectTransform rectTransform;

    public Vector2 startPos;

    public Vector2 addOffset;

    public Vector2 curPos;

    public Vector2 dir;

    public float smooth = 30;

    private void Awake()
    {
        Init();
    }

    public void Init()
    {
        rectTransform = transform.GetChild(0).GetComponent<RectTransform>();
        curPos = rectTransform.localPosition;
        // The content rests where it was laid out until the first drag.
        addOffset = curPos;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        startPos = eventData.position;
        curPos = rectTransform.localPosition;
    }

    public void OnDrag(PointerEventData eventData)
    {
        dir = eventData.position - startPos;
        addOffset = curPos + dir;
    }

    public void OnEndDrag(PointerEventData eventData)
    {

    }

    public void Update()
    {
        // At 60 fps with smooth 30 the factor is 0.5, so the content closes half the remaining gap
        // each frame; Lerp clamps factors above 1.
        rectTransform.localPosition = Vector3.Lerp(rectTransform.localPosition, addOffset, Time.deltaTime * smooth);
    }
}
