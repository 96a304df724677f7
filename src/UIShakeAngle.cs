using System;
using UnityEngine;

//绑定脚本UI摇晃
public class UIShakeAngle : MonoBehaviour
{
    public float a = 2f;        //频率 频率越大 摇晃频率越高
    public float b = 3f;        //开始相位角
    public float c = 1f;        //振幅

    /// <summary>
    /// Unused by the shown code.
    /// </summary>
    public float d = 0.3f;
    public string str_sound = "sfx_selected_role";      //摇晃时播放的声音

    public Transform tran;      //摇晃对象
    public Action action;       //摇晃方法
    public float t;             //摇晃时间
    public Vector3 angle3;      //摇晃角度
    public float endCheck;      //结束摇晃的角度阈值

    void Start()
    {
        tran = transform;
        // Each shake restarts the timer, so repeated events restart the motion from its start.
        GMsg.Add("msg_ui_need2side", OnShake);
    }

    void OnDestroy()
    {
        GMsg.Remove("msg_ui_need2side", OnShake);
    }

    // Update is called once per frame
    void Update()
    {
        if (action != null) { action(); }
    }

    //摇晃界面
    void OnShake()
    {
        t = 0;
        action = Shaking;
        GSound.play(str_sound, 1);                  //播放摇晃声音
        GDevice.Vibrate();                          //手机震动
    }

    //摇晃
    void Shaking()
    {
        t += Time.deltaTime;                        //累加摇晃时间
        // Sine damped by e^-t; with a=2, b=3, c=1 it starts at sin(pi/3), about 0.87, and swings
        // once per second as it decays.
        angle3.z = c * Mathf.Sin(a * Mathf.PI * t + Mathf.PI / b) * Mathf.Exp(-t);  //摇晃方式
        tran.eulerAngles = angle3;                  //设置摇晃角度
        // Also stops when a zero crossing falls below the threshold, so an endCheck that is too
        // large ends the motion early; an endCheck of 0 may never stop it.
        if (Mathf.Abs(angle3.z) < endCheck)         //摇晃角度小于阈值时结束摇晃并复位
        {
            action = null;
            // Resets to zero, not to the rotation it had before shaking.
            tran.eulerAngles = Vector3.zero;
        }
    }
}
