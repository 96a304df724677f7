/*
 * Fills a Dropdown with option texts looked up by this object's name and passes on each selection
 * as an int message.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DrpBase : HudComBase
{
    public Dropdown drp;
    public string msg_drop_change;


    public override void Init()
    {
        base.Init();
        string[] texts = GAttri.Get<string[]>(name);
        if (texts == null)
        {
            // With no texts, drp stays unassigned and no listener is added.
            return;
        }

        drp = GetComponent<Dropdown>();
        msg_drop_change = "msg_" + name + "_change";
        List<Dropdown.OptionData> datas = new List<Dropdown.OptionData>(texts.Length);
        for(int i = 0; i < texts.Length; i++)
        {
            Dropdown.OptionData data = new Dropdown.OptionData();
            data.text = texts[i];
            datas.Add(data);
        }

        drp.AddOptions(datas);

        drp.onValueChanged.AddListener((id) =>
         {
             // For an object named "drp_mode" the message is "msg_drp_mode_change", and it carries
             // the index of the chosen option.
             GMsg<int>.Invoke(msg_drop_change, id);
         });

    }
}
