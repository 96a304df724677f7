/*
 * TextMeshPro widget that shows the GAttri value keyed by its GameObject name. Init only binds the
 * component, so text first appears on Show or Refresh.
 */
using TMPro;

public class TmpBase : HudComBase
{
    public string attri;
    public TextMeshProUGUI txt;
    
    public override void Init()
    {
        base.Init();
        attri = name;
        txt = GetComponent<TextMeshProUGUI>();
    }

    public override void Show()
    {
        base.Show();
        txt.text = $"{GAttri.Get(attri)}";
    }

    public override void Refresh()
    {
        base.Refresh();
        txt.text = $"{GAttri.Get(attri)}";
    }
}
