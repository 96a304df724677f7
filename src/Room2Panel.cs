/*
 * Score panel with cloned per-slot rows, plus an energy bar and a direction arrow. Bind subscribes
 * to msg_update_energy, and the Vector3 messages on that channel drive the bar and the arrow.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Room2Panel : HudBase
{
    public List<ItemPlayerScore> items;
    public Image img_energy;
    public RectTransform rect_array;



    public override void Bind()
    {

        Transform tran = transform.Find(C.path_group_player);
        GameObject obj = tran.GetChild(0).gameObject;
        items = new List<ItemPlayerScore>(C.config.total_player);
        for (int i = 0; i < C.config.total_player; i++)
        {
            var item = GRes.Inst(obj, tran).AddComponent<ItemPlayerScore>();
            item.Init();
            items.Add(item);
        }
        GObj.Destroy(obj);
        img_energy = transform.Find("img_energy").GetComponent<Image>();
        rect_array = transform.Find("img_array").GetComponent<RectTransform>();
        GMsg<Vector3>.Add(C.msg_update_energy, UpdateEnergy);
    }



    public override void Show()
    {
        base.Show();
        for (int i = 0; i < C.config.total_player; i++)
        {
            var item = items[i];
            item.gameObject.SetActive((GData.data.players[i].active));
            if (GData.data.players[i].active)
                item.Refresh(i);
        }
    }

    public override void Refresh()
    {
        base.Refresh();
        for (int i = 0; i < C.config.total_player; i++)
        {
            var item = items[i];
            if (GData.data.players[i].active)
                item.Refresh(i);
        }
    }

    public void UpdateEnergy(Vector3 dir)
    {
        // The fill is the force's size over the configured maximum. For example, direction (3, 0,
        // 4) has size 5, so with a maximum of 10 the bar is half full; Image clamps any value past
        // 1.
        float energy = dir.magnitude / C.config.ice_ball_max_force;
        img_energy.enabled = energy > 0;
        img_energy.fillAmount = energy;
        // Maps the ground direction to a screen rotation: +z gives 0 degrees and +x gives -90,
        // which is a clockwise turn.
        float angle = -Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
        rect_array.eulerAngles = new Vector3(0, 0, angle);
    }

}
