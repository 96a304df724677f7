/*
 * Per-player score panel over four fixed score_ objects. Both the visibility in Show and the score
 * text in Refresh are indexed by each player's own index rather than by slot.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Room8Panel : HudBase
{
    public List<GameObject> objList;
    public List<TextMeshProUGUI> tmp_score;

    public override void Init()
    {
        base.Init();
        objList = new List<GameObject>(C.config.total_player);
        tmp_score = new List<TextMeshProUGUI>(C.config.total_player);
        // This builds exactly four entries whatever total_player is; the lists' capacities do not
        // limit it.
        for (int i = 0; i < 4; i++)
        {
            Transform tran = transform.Find($"score_{i}");
            objList.Add(tran.gameObject);
            tmp_score.Add(tran.GetChild(0).GetComponent<TextMeshProUGUI>());
            tmp_score[i].text = string.Format("{0}", 0);
        }
    }

    public override void Show()
    {
        base.Show();
        for (int i = 0; i < C.config.total_player; i++)
        {
            int idx = GData.data.players[i].index;
            // Visibility is keyed by player index and follows whether the player is seated.
            objList[idx].SetActive(GData.data.players[i].active);
        }
    }

    public override void Refresh()
    {
        base.Refresh();
        int len = C.config.total_player;
        for (int i = 0; i < len; i++)
        {
            PlayerModel pdata = GData.data.players[i];
            // Inactive players are skipped, so their text keeps its last value, starting from the
            // 0 set in Init.
            if (pdata.active)
                tmp_score[pdata.index].text = string.Format("{0}", pdata.score);
        }
    }

}
