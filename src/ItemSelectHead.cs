/*
 * Head choice button: Init loads the head sprite by its number and binds a click that seats the
 * player at index with that head.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemSelectHead : MonoBehaviour
{

    public int index;
    public int headIndex;
    public Image img_head;
    public Button btn_head;
    public void Init(int headIndex)
    {
        this.headIndex = headIndex;
        img_head = transform.GetComponent<Image>();
        img_head.sprite = GRes.Load<Sprite>($"{C.path_head}{headIndex}");
        btn_head = GetComponent<Button>();
        GClass.BindClick(this, () =>
        {
            // index is read at click time, so it must be set before the button is clicked.
            GData.ActivePlayer(index, headIndex);
        });
        Refresh();
    }

    public void Refresh()
    {

    }
}
