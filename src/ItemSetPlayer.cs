using UnityEngine;
using UnityEngine.UI;

public class ItemSetPlayer : MonoBehaviour
{
    public Image img_head;
    public InputField inp_name;
    public Image img_color;


    private void Start()
    {
        Init();
    }


    public void Init()
    {
        img_head = GClass.FindImg(this, "img_head");
        img_color = GClass.FindImg(this, "img_color");
        inp_name = transform.Find("inp_name").GetComponent<InputField>();



        GClass.BindClick(this, "btn_delete", () =>
        {
            // The sibling order is the player order, so the row stays in place.
            int idx = transform.GetSiblingIndex();
            GData.ClosePlayer(idx);
        });

        inp_name.onEndEdit.AddListener((string info) =>
        {
            // The player is looked up by the row's position at edit time.
            GData.SetName(transform.GetSiblingIndex(), info);
        });
    }

    public void Refresh()
    {
        // This relies on sibling index i matching player slot i in GData.
        PlayerModel pdata = GData.GetPlayer(transform.GetSiblingIndex());
        img_head.sprite = GRes.Load<Sprite>($"{C.path_head}{pdata.head}");
        inp_name.text = pdata.name;
        // The colour comes from the player's own index, so C.colors must have at least as many
        // entries as there are player indices.
        img_color.color = C.colors[pdata.index];
    }


}
