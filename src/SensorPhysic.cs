/*
 * Raises the global GMsg event named in msg_sensor when a 3D collision, a 2D collision or a 3D
 * trigger begins with an object whose layer is in layerMask. A 2D trigger raises nothing.
 */
using UnityEngine;

public class SensorPhysic : MonoBehaviour
{
    public string msg_sensor;     //发送消息

    public LayerMask layerMask;    //需要被发送信息的layer层                

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.InLayer(layerMask))
        {
            // Every listener of the event runs, whichever sensor fired it.
            GMsg.Invoke(msg_sensor);
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.InLayer(layerMask))
        {
            GMsg.Invoke(msg_sensor);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.InLayer(layerMask))
        {
            GMsg.Invoke(msg_sensor);
        }
    }
}
