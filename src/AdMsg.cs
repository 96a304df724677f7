/// <summary>
/// Ad protocol names. The replies come first, in the order of ADCore.actions; the requests follow
/// and go to the native side by name.
/// </summary>
public enum AdMsg
{
    none,
    init_success,
    init_fail,
    ad_complete,
    ad_show,
    ad_fail,
    ad_reward,
    ad_skip,
    ad_click,
    ad_close,
    Init,
    ShowIncentiveAd,
    ShowVideoAd,
    ShowInterstitialAd,
}
