using UnityEngine;

//UI缩放
public class UIScale : MonoBehaviour
{
    public float minsize = 0.8f;    //最小缩放
    public Vector3 scale;           //当前缩放
    public float speed;             //缩放速度
    public float size;              //缩放范围

    // Use this for initialization
    void Start()
    {
        scale = Vector3.one;
    }

    //[Pingpong] 在0.0f 和 length 之间来回震荡返回值。
    void Update()
    {
        // Scale moves between minsize and minsize plus size; with 0.8 and 0.4 it goes from 0.8 to
        // 1.2 and back.
        scale = Vector3.one * (minsize + Mathf.PingPong(Time.time * speed, size));
        transform.localScale = scale;
    }
}
