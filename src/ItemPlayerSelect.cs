/*
 * One player slot on the selection screen. Init tints the slot with the colour for its index and
 * makes a click on the head remove that player through GData.ClosePlayer. Show and Refresh behave
 * the same: they hide the head for an inactive player, and otherwise load the sprite at
 * C.path_head plus the player's head value.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 界面上玩家头像 
/// </summary>
public class ItemPlayerSelect : MonoBehaviour
{
    public int index;
    
    public Image img_bg;
    public Image img_head;
    public Button btn_close;

    public void Init(int index)
    {
        this.index = index;
        
        img_bg = transform.GetComponent<Image>();
        img_head = transform.Find("img_head").GetComponent<Image>();
        // The Button is on the same img_head object, so clicking the head itself removes the
        // player.
        btn_close = transform.Find("img_head").GetComponent<Button>();

        img_bg.color = C.colors[index];

        btn_close.onClick.AddListener(() =>
        {
            Debug.Log($"remove player index:{index}");
            GData.ClosePlayer(index);
        });
    }
    
    public void Show()
    {
        var p = GData.data.players[index];
        img_head.enabled = p.active;
        if (p.active)
        {
            img_head.sprite = GRes.Load<Sprite>($"{C.path_head}{p.head}");
        }
    }

    public void Refresh()
    {
        var p = GData.data.players[index];
        img_head.enabled = p.active;
        if (p.active)
        {
            img_head.sprite = GRes.Load<Sprite>($"{C.path_head}{p.head}");
        }
    }
    
}
