/*
 * Game select screen that re-arms the static click gate each time it is shown.
 */
using UnityEngine;

public class SelectGame : HudBase
{
    public static bool ClickGame = true;

    public override void Show()
    {
        base.Show();
        ClickGame = true;
    }
}
