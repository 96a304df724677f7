/*
 * Polls input each frame and broadcasts it as named messages: the A key sends "Add", and the left
 * mouse button's press, hold and release send touch, move and end messages.
 */
using UnityEngine;

public class Controller : MonoBehaviour
{
    public Vector3 start_pos;
    public Vector3 cur_pos;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
            GMsg.Invoke("Add");

        MouseController();
    }

    public void MouseController()
    {
        if (Input.GetMouseButtonDown(0))
            GMsg.Invoke("OnTouch");
        else if (Input.GetMouseButton(0))
            GMsg.Invoke("OnMove");
        else if (Input.GetMouseButtonUp(0))
            GMsg.Invoke("OnEnd");
    }

    public void TouchController()
    {
    }
}
