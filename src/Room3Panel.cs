/*
 * Team score panel with two texts, score_0 and score_1. Show writes both team scores and hides the
 * texts, then a coroutine turns them back on at the end of that frame. Refresh only rewrites the
 * numbers.
 */
using System.Collections.Generic;
using TMPro;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Room3Panel : HudBase
{
    public List<Text> tmp_score;


    public override void Init()
    {
        base.Init();
        tmp_score = new List<Text>(2);
        for (int i = 0; i < 2; i++)
        {
            tmp_score.Add(transform.Find($"score_{i}").GetChild(0).GetComponent<Text>());
            tmp_score[i].text = string.Format("{0}", 0);
        }
    }

    // Use this for initialization
    void Start()
    {

    }



    public override void Show()
    {
        base.Show();
        tmp_score[0].text = string.Format("{0}", GData.teamScore[0]);
        tmp_score[1].text = string.Format("{0}", GData.teamScore[1]);

        for (int i = 0; i < tmp_score.Count; i++)
            tmp_score[i].gameObject.SetActive(false);
        // Unity cannot start a coroutine on an inactive object, so this call relies on the panel
        // being active once base.Show returns.
        StartCoroutine(hidetext());
    }

    public override void Refresh()
    {
        base.Refresh();
        tmp_score[0].text = string.Format("{0}", GData.teamScore[0]);
        tmp_score[1].text = string.Format("{0}", GData.teamScore[1]);
    }

    IEnumerator hidetext()
    {
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < tmp_score.Count; i++)
            tmp_score[i].gameObject.SetActive(true);

    }
}
