/*
 * Turns the object about z at speed degrees per second. The x and y values of angle stay as set.
 */
using UnityEngine;

//UI旋转
public class UIRotation : MonoBehaviour
{
    public Vector3 angle;       //旋转角度 绕z轴旋转
    public float speed;         //旋转速度，每秒旋转的角度

    void Update()
    {
        angle.z += Time.deltaTime * speed;  //按帧间隔时间累加角度
        transform.eulerAngles = angle;
    }
}
