using UnityEngine;

/// <summary>
/// Joins the ad scripts: keeps ADReward and ADIntersititial beside itself and pays the bonus of
/// the ADEvents entry named by m_CurADEvent once a reward video has rewarded and closed.
/// </summary>
public class UnionADCore : MonoBehaviour
{
    public static UnionADCore Instance;

    public string m_CurADEvent;
    public bool m_HasReward;

    ADEvents events;
    ADReward reward;
    ADIntersititial intersititial;

    void Awake()
    {
        Instance = this;
        events = new ADEvents();
        events.Init();
        reward = gameObject.AddComponent<ADReward>();
        intersititial = gameObject.AddComponent<ADIntersititial>();

        GMsg.Add("ad_reward", reward.LoadRewardVideoAd);
        GMsg.Add("close_ad", CloseAd);
        GMsg.Add("ad_intersitial", ShowIntersititial);
    }

    void Start()
    {
        // Loaded beforehand, so the first ad_intersitial has one to show.
        intersititial.LoadNoVideoAd();
    }

    void OnDestroy()
    {
        GMsg.Remove("ad_reward", reward.LoadRewardVideoAd);
        GMsg.Remove("close_ad", CloseAd);
        GMsg.Remove("ad_intersitial", ShowIntersititial);
    }

    public void ShowReward()
    {
        reward.ShowRewardVideoAd();
    }

    void ShowIntersititial()
    {
        intersititial.ShowNoVideoAd();
        intersititial.LoadNoVideoAd();
    }

    void CloseAd()
    {
        if (!m_HasReward)
        {
            return;
        }
        m_HasReward = false;
        System.Action pay;
        if (!string.IsNullOrEmpty(m_CurADEvent) && events.adEvents.TryGetValue(m_CurADEvent, out pay))
        {
            pay();
        }
        m_CurADEvent = null;
    }
}
