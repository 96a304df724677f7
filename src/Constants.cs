/// <summary>
/// Ad placement ids and the log tag of the ad scripts.
/// </summary>
public static class Constants
{
    public const string tagForLog = "UnionAD";
    public const string rewardVideoPosId = "reward_video";
    public const string intersititialNoVideoPosId = "interstitial_no_video";
    public const string intersititialVideoPosId = "interstitial_video";
    public const string intersititialFullScreenVideoPosId = "interstitial_full_screen_video";
}
