/*
 * Two-team result screen. Bind takes two fixed rows from each team group. Show hides all rows,
 * fills the rows of active players and marks the winning team.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Over3Panel : HudBase
{
    public List<ItemEndScore> itemList;
    public TextMeshProUGUI tmp_addscore;
    public List<GameObject> winTitle;
    public override void Bind()
    {
        Transform tran_team0 = transform.Find(C.path_group_player + "_0");
        Transform tran_team1 = transform.Find(C.path_group_player + "_1");
        itemList = new List<ItemEndScore>(C.config.total_player);
        // Rows 0 and 1 belong to team 0 and rows 2 and 3 to team 1, and Show pairs row i with
        // player slot i.
        AddItem(0, tran_team0.GetChild(0));
        AddItem(1, tran_team0.GetChild(1));
        AddItem(2, tran_team1.GetChild(0));
        AddItem(3, tran_team1.GetChild(1));

        winTitle = new List<GameObject>(2);
        winTitle.Add(transform.Find("img_win0").gameObject);
        winTitle.Add(transform.Find("img_win1").gameObject);



    }

    private void AddItem(int idx, Transform itemTran)
    {
        ItemEndScore item = itemTran.gameObject.AddComponent<ItemEndScore>();
        item.Init(idx);
        itemList.Add(item);
    }

    public override void Show()
    {
        base.Show();
        for (int i = 0; i < C.config.total_player; i++)
            itemList[i].gameObject.SetActive(false);
        int len = C.config.total_player;
        for (int i = 0; i < len; i++)
        {
            PlayerModel pdata = GData.data.players[i];
            ItemEndScore item = itemList[i];
            if (pdata.active)
            {
                item.gameObject.SetActive(pdata.active);
                item.Show(pdata);
            }
        }

        // Both checks use >=, so a tie such as 3 to 3 shows both titles, while 4 to 2 shows only
        // img_win0.
        winTitle[0].SetActive(GData.teamScore[0] >= GData.teamScore[1]);
        winTitle[1].SetActive(GData.teamScore[1] >= GData.teamScore[0]);

    }
}
