/// <summary>
/// Reward panel whose Bind does nothing of its own.
/// </summary>
public class RewardPanel : HudBase
{
    public override void Bind()
    {

    }
}
