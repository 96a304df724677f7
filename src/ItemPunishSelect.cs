/*
 * One entry of the punishment list, bound at Init to an index in punishList. Show loads its small
 * sprite and localized name from that entry.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 惩罚任务列表
/// </summary>
public class ItemPunishSelect : MonoBehaviour
{
    public int index;
    public Image img_bg;
    public Text txt_name;
    

    public void Init(int index)
    {
        this.index = index;
        img_bg = transform.GetComponent<Image>();
        txt_name = transform.Find("txt_name").GetComponent<Text>();
    }

    public void Show()
    {
        var str = Game.punishList[index];

        // An empty entry throws IndexOutOfRangeException at str[0].
        img_bg.sprite = GRes.Load<Sprite>($"{C.path_punishsm}{str[0]}");
        txt_name.text = GLocal.Get("punish" + str);
    }
    
}
