/// <summary>
/// A panel whose btn_clear_data button clears stored data through GData.Clear.
/// </summary>
public class DevPanel : HudBase
{
    public override void Bind()
    {
        base.Bind();
        this.BindClick("btn_clear_data", () =>
        {
            GData.Clear();
        });
    }
}
