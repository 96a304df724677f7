/*
 * A fixed joystick for player index: the knob is dragged within radius of its parent's position,
 * the offset is sent as "move_<index>", and zero is sent on release.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Joystick : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public RectTransform rectTransform;
    Image img;
    public int index;
    public float radius;
    public Transform tranRoot;



    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        img = GetComponent<Image>();

        tranRoot = transform.parent;
    }

    void OnEnable()
    {
        img.color = C.colors[index];
    }

    #region IBeginDragHandler 实现

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Raycasts stay off during the drag and come back on in OnEndDrag.
        img.raycastTarget = false;
    }
    #endregion

    #region IDragHandler 实现

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 pos = new Vector3(eventData.position.x, eventData.position.y, 0);
        pos.z = 0;
        Vector3 center = tranRoot.position;
        center.z = 0;
        float distance = Vector2.Distance(pos, center);
        // Clamps the offset: with radius 100 and the pointer 250 px right of center, the knob
        // stops 100 to the right and the message is (300, 0, 0).
        float min = distance < radius ? distance : radius;
        Vector3 diff = ((pos - center).normalized) * min;
        rectTransform.position = diff + center;
        // Screen y becomes z, so dragging up gives a vector along +z.
        Vector3 v = new Vector3(diff.x, 0, diff.y);
        GMsg<Vector3>.Invoke(string.Format("move_{0}", index), v * 3);
    }
    #endregion

    #region IEndDragHandler 实现

    public void OnEndDrag(PointerEventData eventData)
    {
        rectTransform.localPosition = Vector3.zero;
        img.raycastTarget = true;
        // A zero vector tells listeners to stop.
        GMsg<Vector3>.Invoke(string.Format("move_{0}", index), Vector3.zero);
    }
    #endregion

}
