/*
 * One row on the end screen. Init finds the child widgets by name and hides the ball icon, then
 * Show fills in the head, name, score and colour from a PlayerModel. Every row whose score equals
 * GData.max_score shows the win marks, so all tied players show as winners.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemEndScore : MonoBehaviour
{
    public int index;
    public Image img_head;
    public Text tmp_name;
    public Text tmp_score;
    public Transform img_win;
    public Image img_ball;
    public Image img_color;
    public Image img_color_win;

    public void Init(int index)
    {
        this.index = index;
        img_head = transform.Find("img_head").GetComponent<Image>();
        tmp_name = transform.Find("txt_name").GetComponent<Text>();
        tmp_score = transform.Find("txt_score").GetComponent<Text>();
        img_win = transform.Find("img_win");
        img_ball = transform.Find("img_ball").GetComponent<Image>();
        img_color = transform.Find("img_color").GetComponent<Image>();
        img_color_win = transform.Find("img_color_win").GetComponent<Image>();

        img_ball.enabled = false;
    }

    public void Show(PlayerModel p)
    {

        img_head.sprite = GRes.Load<Sprite>($"{C.path_head}{p.head}");
        tmp_name.text = p.name;

        // For game 7 the value shown is (int.MaxValue − score) / 100 with an "s" suffix. For
        // example, a score of int.MaxValue − 1234 shows as 12.34s.
        var s = GameFlow.idx == 7 ? $"{(int.MaxValue - p.score) / 100f}s" : $"{p.score}";

        tmp_score.text = s;
        GClass.ReSetSize(tmp_score);
        img_win.gameObject.SetActive(p.score == GData.max_score);
        img_color_win.gameObject.SetActive(p.score == GData.max_score);
        // p.index picks the colour from C.colors, so it must be a valid index into that array.
        img_color.color = C.colors[p.index];
        // The ball icon appears only in game 3.
        img_ball.enabled = GameFlow.idx == 3;
    }
}
