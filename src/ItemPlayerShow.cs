/*
 * Player slot where removal takes two clicks. Tapping the head shows a close button and shakes the
 * head for three seconds, and only the close button calls GData.ClosePlayer. Show and Refresh hide
 * the close button and show the head sprite only for active players.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 界面上玩家头像 
/// </summary>
public class ItemPlayerShow : MonoBehaviour
{
    public int index;
    
    public Image img_bg;
    public Image img_head;
    public Button btn_closeplayer;
    public Button btn_showclose;

    public UIShake shake_head;
    
    public void Init(int index)
    {
        this.index = index;
        
        img_bg = transform.GetComponent<Image>();
        img_head = transform.Find("img_head").GetComponent<Image>();
        btn_closeplayer = transform.Find("btn_closeplayer").GetComponent<Button>();
        btn_showclose = transform.Find("img_head").GetComponent<Button>();

        img_bg.color = C.colors[index];

        // The shaker is added at runtime on the head object; its action field also serves as the
        // busy check in the head's click handler.
        shake_head = img_head.gameObject.AddComponent<UIShake>();
        
        btn_closeplayer.onClick.AddListener(() =>
        {
            Debug.Log($"remove player index:{index}");
            GData.ClosePlayer(index);
        });

        btn_showclose.onClick.AddListener(() =>
        {
            // While the shaker's action is set, the handler returns, so taps during that time do
            // nothing.
            if (shake_head.action != null) return;

            btn_closeplayer.gameObject.SetActive(true);
            shake_head.Shake();
            // After three seconds the close button hides again and the shake stops, whether or not
            // the button was clicked.
            LeanTween.delayedCall(3, () =>
            {
                btn_closeplayer.gameObject.SetActive(false);
                shake_head.Stop();
            });
        });
    }

    public void Show()
    {
        var p = GData.data.players[index];
        // Redrawing always hides the close button, even while the three-second reveal is still
        // pending.
        btn_closeplayer.gameObject.SetActive(false);
        
        img_head.enabled = p.active;
        if (p.active)
        {
            img_head.sprite = GRes.Load<Sprite>($"{C.path_head}{p.head}");
        }
        
    }
    
    public void Refresh()
    {
        var p = GData.data.players[index];
        btn_closeplayer.gameObject.SetActive(false);
        
        img_head.enabled = p.active;
        if (p.active)
        {
            img_head.sprite = GRes.Load<Sprite>($"{C.path_head}{p.head}");
        }
    }
}
