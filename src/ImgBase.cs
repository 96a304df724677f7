/*
 * Image widget whose sprite comes from GAttri, keyed by the GameObject's name. Init binds the
 * Image and sets the first sprite, and Show and Refresh read the sprite again.
 */
using UnityEngine.UI;

public class ImgBase : HudComBase
{
    public string attri;
    public Image img;

    public override void Init()
    {
        base.Init();
        attri = name;
        img = GetComponent<Image>();
        
        Refresh();
    }

    public override void Show()
    {
        base.Show();
        img.sprite = GAttri.Get<UnityEngine.Sprite>(attri);
    }

    public override void Refresh()
    {
        base.Refresh();
        img.sprite = GAttri.Get<UnityEngine.Sprite>(attri);
    }
}
