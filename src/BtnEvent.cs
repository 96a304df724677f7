/*
 * Turns a UI button into a message sender. The message is the object's name without "btn_", the
 * click sends it through GEvent.Run, and the button is enabled only while GEvent.IsTrue holds for
 * that message. The check is redone on Show and Refresh. One cooldown, shared by every such
 * button, allows at most one click per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnEvent : HudComBase
{
    /// <summary>
    /// The earliest time the next click may pass. It is static, so every BtnEvent shares it.
    /// </summary>
    public static float t;

    /// <summary>
    /// 1秒钟只能点击一次
    /// </summary>
    public static bool CanClick
    {
        // Reading this property changes state: a true result pushes t one second ahead. Example: a
        // read at time 5.2 returns true and sets t to 6.2, and a read at 5.9 then returns false.
        get
        {
            if (t <= Time.time)
            {
                t = Time.time + 1f;
                return true;
            }

            return false;
        }
    }

    public string msg;

    public Button btn;

    public override void Init()
    {
        base.Init();
        // Example: an object named btn_start sends the message start.
        msg = name.Replace("btn_", "");
        btn = GetComponent<Button>();
        btn.BindClick(() =>
        {
            if (CanClick)
            {
                GEvent.Run(msg);
            }
        });
        Refresh();
    }

    public override void Show()
    {
        base.Show();
        btn.interactable = GEvent.IsTrue(msg);
    }

    public override void Refresh()
    {
        base.Refresh();
        btn.interactable = GEvent.IsTrue(msg);
    }
}
