/*
 * Each frame, copies the button's normal or disabled tint onto every child Image and Text,
 * following the button's interactable state. Start gathers the components, and imgs[0] serves as
 * the colour sample, so at least one Image is needed.
 */
using UnityEngine;
using UnityEngine.UI;

//按钮同步状态
public class BtnSyncState : MonoBehaviour
{
    public Image[] imgs;
    public Text[] txts;
    public Button btn;
    public int count;

    // Start is called before the first frame update
    void Start()
    {
        btn = transform.GetComponent<Button>();
        txts = transform.GetComponentsInChildren<Text>();
        imgs = transform.GetComponentsInChildren<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        if (btn.interactable)
        {
            // The normal state compares the full colour, so any change to the tint is applied.
            if (btn.colors.normalColor != imgs[0].color)
            {
                SyncColor(btn.colors.normalColor);
            }
        }
        else
        {
            // The disabled state compares only the red channel. A disabled colour that differs
            // from the current one only in green, blue or alpha is not applied.
            if (btn.colors.disabledColor.r != imgs[0].color.r)
            {
                SyncColor(btn.colors.disabledColor);
            }
        }
    }

    public void SyncColor(Color color)
    {
        for (int i = 0; i < imgs.Length; i++)
        {
            imgs[i].color = color;
        }
        for (int i = 0; i < txts.Length; i++)
        {
            txts[i].color = color;
        }
    }
}
