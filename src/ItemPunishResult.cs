/*
 * Shows the chosen punishment. Game.select_punish indexes punishList; the background sprite is
 * C.path_punish plus the entry's first character, and the name and description are GLocal keys
 * "punish" and "punishinfo" plus the entry.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 惩罚任务结果
/// </summary>
public class ItemPunishResult : MonoBehaviour
{
    public Image img_bg;
    public Text txt_name;
    public Text txt_info;
    

    public void Init(int index)
    {
        img_bg = transform.GetComponent<Image>();
        txt_name = transform.Find("txt_name").GetComponent<Text>();
        txt_info = transform.Find("txt_info").GetComponent<Text>();
    }

    public void Show()
    {
        var idx = Game.select_punish;
        var str = Game.punishList[idx];

        img_bg.sprite = GRes.Load<Sprite>($"{C.path_punish}{str[0]}");
        txt_name.text = GLocal.Get("punish" + str);
        txt_info.text = GLocal.Get("punishinfo" + str);
    }
}
