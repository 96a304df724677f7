/*
 * Loading panel whose Bind caches only the game icon image; Show adds nothing to the base
 * behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingPanel : HudBase
{

    public string res_path;

    public Image img_icon;
    public Text txt_rule;
    public Text txt_name;

    public override void Bind()
    {
        img_icon = transform.Find("img_game_icon").GetComponent<Image>();
    }

    public override void Show()
    {
        base.Show();
    }
}
