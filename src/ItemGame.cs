/*
 * One entry in the game list. It shows the icon and translated name for a PlayModel and opens that
 * game with GameFlow.Go when clicked. It reloads its name when the C.msg_relocal message arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemGame : MonoBehaviour
{
    public PlayModel data;
    public Text txtName;
    public int idx;

    public void Init(PlayModel data)
    {
        this.data = data;
        txtName = transform.Find("txt_name").GetComponent<Text>();
        var img_icon = transform.Find("img_icon").GetComponent<Image>();
        img_icon.sprite = GRes.Load<Sprite>($"{C.path_game_icon}{data.index}");
        idx = data.index;
        // The name key is "game" plus the index, for example game5.
        txtName.text = GLocal.Get($"game{idx}");
        // Calling Init a second time would register Refresh a second time.
        GMsg.Add(C.msg_relocal, Refresh);
        this.BindClick(() =>
        {
            GameFlow.Go(data.index);
        });
    }

    public void Refresh()
    {
        txtName.text = GLocal.Get($"game{idx}");
    }
}
