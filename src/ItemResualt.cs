/*
 * One slot on the results screen. Show fills it from a player model: head sprite, score text, a
 * winner badge and colour when the score equals GData.max_score, and a punishment marker when it
 * equals GData.min_score. Close clears an empty slot by making the head transparent and setting
 * the score to "0".
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 结算界面PlayerHead相关
/// </summary>
public class ItemResualt : MonoBehaviour
{
    public int index;
    public Image img_head;
    public Text tmp_score;
    public Transform img_win;
    public GameObject obj_punish;
    public Image img_color;
    public Image img_color_win;

    public void Init(int index)
    {
        this.index = index;
        img_head = transform.Find("img_head").GetComponent<Image>();
        tmp_score = transform.Find("txt_score").GetComponent<Text>();
        img_win = transform.Find("img_win");
        obj_punish = transform.Find("img_punish").gameObject;
        img_color = transform.Find("img_color").GetComponent<Image>();
        img_color_win = transform.Find("img_color_win").GetComponent<Image>();
    }

    public void Show(PlayerModel p)
    {
        img_head.color = Color.white;
        
        var path = $"{C.path_head}{p.head}";

        img_head.sprite = GRes.Load<Sprite>(path);

        // When GameFlow.idx is 7, the score is shown as seconds computed from (int.MaxValue -
        // score) / 100; a score of int.MaxValue - 1234 shows "12.34s".
        var text = GameFlow.idx == 7 ? $"{(int.MaxValue - p.score)/100f}s" : $"{p.score}";
        tmp_score.text = text;
        tmp_score.ReSetSize();

        img_win.gameObject.SetActive(p.score == GData.max_score);
        obj_punish.SetActive(p.score == GData.min_score);
        
        img_color_win.gameObject.SetActive(p.score == GData.max_score);

        // When max and min are equal, as with one active player or an all-way tie, the punishment
        // marker stays and both winner markers are hidden.
        if (p.score == GData.min_score)
        {
            img_win.gameObject.SetActive(false);
            img_color_win.gameObject.SetActive(false);
        }

        img_color.color = C.colors[index];
    }

    public void Close()
    {
        img_head.color = new Color(1, 1, 1, 0);
        tmp_score.text = "0";
        tmp_score.ReSetSize();
        img_win.gameObject.SetActive(false);
        obj_punish.SetActive(false);
        img_color.color = C.colors[index];
    }
}
