using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Legacy Text bound to the attribute named by the object. It is filled at Init.
/// </summary>
public class TxtBase : HudComBase
{
    public string attri;
    public Text txt;
    
    public override void Init()
    {
        base.Init();
        attri = name;
        txt = GetComponent<Text>();
        
        Refresh();
    }

    public override void Show()
    {
        base.Show();
        // Resizes before the new text is set, so the size matches the previous text.
        txt.ReSetSize();
        txt.text = $"{GAttri.Get(attri)}";
    }

    public override void Refresh()
    {
        base.Refresh();
        txt.text = $"{GAttri.Get(attri)}";
    }
}
