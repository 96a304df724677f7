/*
 * Builds the game list by cloning the first content row for each play state after the first, then
 * initializing each clone with its state.
 */
using System.Collections.Generic;
using UnityEngine;

public class SelectGamePanel : HudBase
{
    public override void Bind()
    {
        Transform tran_content = transform.Find(C.path_scroll);
        GameObject itemObj = tran_content.GetChild(0).gameObject;
        List<PlayModel> pdata = Game.data.states; 
        int pdata_len = pdata.Count;
        for (int i = 1; i < pdata_len; i++)//跳过列表第一行
        {
            var item = GRes.Inst(itemObj, tran_content).AddComponent<ItemGame>();
            item.Init(pdata[i]);
        }
        // The template is hidden rather than destroyed, so it stays in place as the first child.
        itemObj.SetActive(false);
    }
}
