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
        txt.text = $"{GAttri.Get(attri)}";
        // Resizes after the new text is set, so the size matches it.
        txt.ReSetSize();
    }

    public override void Refresh()
    {
        base.Refresh();
        txt.text = $"{GAttri.Get(attri)}";
    }
}
