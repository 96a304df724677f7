/*
 * Shows one punishList entry, chosen by the index stored at Init, as a small sprite and a
 * localized title.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>惩罚任务列表</summary>
public class ItemPunishShow : MonoBehaviour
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
        // For an entry "k2", the sprite path is C.path_punishsm + "k" and the name key is
        // "punishk2".
        var path = $"{C.path_punishsm}{str[0]}"; 
        img_bg.sprite = GRes.Load<Sprite>(path);
        txt_name.text = GLocal.Get("punish" + str);
    }
}
