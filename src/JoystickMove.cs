/*
 * A floating joystick: the knob and its background jump to where the pointer goes down, the knob
 * follows the drag within radius of that spot, and the offset is sent as "move".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class JoystickMove : MonoBehaviour, IPointerDownHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public float radius;
    public Transform tranPoint;
    public Transform tranPointBg;
    public Vector3 startPos;
    public void OnPointerDown(PointerEventData eventData)
    {
        startPos = eventData.position;
        tranPoint.position = startPos;
        tranPointBg.position = startPos;
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        
    }
    public void OnDrag(PointerEventData eventData)
    {
        Vector3 pos = new Vector3(eventData.position.x, eventData.position.y, 0);
        float distance = Vector2.Distance(pos, startPos);
        float min = distance < radius ? distance : radius;
        Vector3 diff = ((pos - startPos).normalized) * min;
        tranPoint.position = diff + startPos;
        // Screen y becomes z. Unlike Joystick, the vector is not scaled, so it is at most radius
        // long.
        Vector3 v = new Vector3(diff.x, 0, diff.y);
        GMsg<Vector3>.Invoke("move", v);
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        tranPoint.position = startPos;
        // The knob returns to the press point, and a zero vector tells listeners to stop.
        GMsg<Vector3>.Invoke("move", Vector3.zero);
    }

}
