/// <summary>
/// Menu panel with no behaviour beyond what HudBase provides.
/// </summary>
public class MenuPanel : HudBase
{

}
