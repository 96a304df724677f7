/*
 * A score badge for the player at a given index, read through GData.GetPlayer. Refresh shows grey
 * when GData.outState marks that player as out, and the player's colour otherwise. It also lowers
 * the badge of the current player, GData.curidx, by 100 units. Init must run first so the children
 * are found.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemPlayerScore : MonoBehaviour
{
    public Text tmp_score;
    public Image img_head;
    public Image img_color;
    public int idx;
    public RectTransform rect;
    public Vector3 pos;

    public void Init()
    {
        img_head = transform.Find("img_head").GetComponent<Image>();
        img_color = transform.Find("img_color").GetComponent<Image>();
        tmp_score = transform.Find("txt_score").GetComponent<Text>();
        rect = GetComponent<RectTransform>();
    }

    public void Refresh(int idx)
    {
        this.idx = idx;
        var player = GData.GetPlayer(idx);
        img_color.color = GData.outState[idx] ? Color.gray : C.colors[player.index];
        img_head.sprite = GRes.Load<Sprite>($"{C.path_head}{player.head}");
        pos = rect.localPosition;
        // Only y changes. The current player sits at -100 and everyone else at 0, so when the turn
        // moves, the previous badge goes back up.
        pos.y = GData.curidx == idx ? -100 : 0;
        rect.localPosition = pos;
        tmp_score.text = string.Format("{0}", player.score);
        // Resized after the new text is set, so sizing uses the new text.
        GClass.ReSetSize(tmp_score);
    }
}
