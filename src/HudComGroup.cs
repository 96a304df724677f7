/*
 * Holds the components that GHudCom.Bind returns for a HUD and passes Show and Refersh to each of
 * them in list order.
 */
using System.Collections.Generic;

public class HudComGroup
{
    public List<HudComBase> ls;

    public HudComGroup(HudBase hud)
    {
        ls = GHudCom.Bind(hud);
    }

    public void Show()
    {
        for (var i = 0; i < ls.Count; i++)
        {
            ls[i].Show();
        }
    }

    public void Refersh()
    {
        for (var i = 0; i < ls.Count; i++)
        {
            ls[i].Refresh();
        }
    }
}
