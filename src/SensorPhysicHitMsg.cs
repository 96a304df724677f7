/*
 * On collision or trigger contact with an object whose layer is in layerMask, calls a configured
 * method name on that other object with SendMessage. It covers 3D and 2D collision enter, trigger
 * enter and trigger exit. An empty name turns that case off. No message is sent when a collision
 * ends.
 */
using UnityEngine;

//void OnCollisionEnter（) 
//碰撞到物体时调用。 当前 GameObject 或 Rigidbody 与场景中的另一个碰撞体或刚体接触。 
//OnCollisionStay（） 
//调用时间 物理引擎执行完每帧所有重要事件 后调用
//接触对象为另一个物体的碰撞体或刚体物体
//gameObject         = 接受碰撞的物体
//collision.gameObject = 碰撞过程中接触的另一个物体


//触碰物体
public class SensorPhysicHitMsg : MonoBehaviour
{
    public string msg_collision_enter;       // 碰撞进入         
    public string msg_trigger_enter;         // 碰撞进入         
    public string msg_trigger_exit;          // 碰撞离开         

    /// <summary>
    /// With a mask of 0, no layer matches, so nothing is sent.
    /// </summary>
    public LayerMask layerMask; //需要被发送信息的layer层                

    //碰撞进入
    private void OnCollisionEnter(Collision other)
    {
        // The name is checked before the layer, so an empty name skips the case without a mask
        // test.
        if (string.IsNullOrEmpty(msg_collision_enter)) { return; }
        if (other.gameObject.InLayer(layerMask))
        {
            // SendMessage runs the named method on every MonoBehaviour of the other object. With
            // the default options, Unity logs an error if none of them has it.
            other.gameObject.SendMessage(msg_collision_enter);
        }
    }
    //碰撞进入
    void OnTriggerEnter(Collider other)
    {
        if (string.IsNullOrEmpty(msg_trigger_enter)) { return; }
        if (other.gameObject.InLayer(layerMask))
        {
            other.gameObject.SendMessage(msg_trigger_enter);
        }
    }
    //碰撞离开
    private void OnTriggerExit(Collider other)
    {
        if (string.IsNullOrEmpty(msg_trigger_exit)) { return; }
        if (other.gameObject.InLayer(layerMask))
        {
            // Exit uses its own name, so enter and exit can call different methods.
            other.gameObject.SendMessage(msg_trigger_exit);
        }
    }

    //碰撞进入
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (string.IsNullOrEmpty(msg_collision_enter)) { return; }
        if (other.gameObject.InLayer(layerMask))
        {
            other.gameObject.SendMessage(msg_collision_enter);
        }
    }
    //碰撞进入
    void OnTriggerEnter2D(Collider2D other)
    {
        if (string.IsNullOrEmpty(msg_trigger_enter)) { return; }
        if (other.gameObject.InLayer(layerMask))
        {
            other.gameObject.SendMessage(msg_trigger_enter);
        }
    }
    //碰撞离开
    void OnTriggerExit2D(Collider2D other)
    {
        if (string.IsNullOrEmpty(msg_trigger_exit)) { return; }
        if (other.gameObject.InLayer(layerMask))
        {
            other.gameObject.SendMessage(msg_trigger_exit);
        }
    }
}
