/*
 * Joystick overlay that caches one joystick object per player slot in Init and, on Show, enables
 * only the ones whose player is active.
 */
using System.Collections.Generic;
using UnityEngine;

public class JoystickPanel : HudBase
{

    public List<GameObject> joylist;


    public override void Init()
    {
        base.Init();
        joylist = new List<GameObject>(C.config.total_player);
        for (int i = 0; i < C.config.total_player; i++)
        {
            // The panel needs children named joystick0 up to total_player minus one.
            joylist.Add(transform.Find($"group/joystick{i}").gameObject);
        }
    }

    public override void Show()
    {
        base.Show();
        for (int i = 0; i < C.config.total_player; i++)
        {
            bool isActive = GData.data.players[i].active;
            joylist[i].SetActive(isActive);
        }
    }

}
