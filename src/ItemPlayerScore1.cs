/*
 * A score badge like ItemPlayerScore, but it takes a PlayerModel directly. It shows the colour
 * from the player's index, the head sprite and the score. It keeps no index and no lowered
 * position, and Init must run before Refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemPlayerScore1 : MonoBehaviour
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

    public void Refresh(PlayerModel data)
    {
        img_color.color = C.colors[data.index];
        img_head.sprite = GRes.Load<Sprite>($"{C.path_head}{data.head}");
        // The position is read and written back unchanged.
        pos = rect.localPosition;
        rect.localPosition = pos;
        tmp_score.text = string.Format("{0}", data.score);
        // Resize runs after the text changes, as in ItemPlayerScore.
        GClass.ReSetSize(tmp_score);
    }
}
