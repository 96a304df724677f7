using System.Collections.Generic;
using System.Linq;
using Xunit;

[Collection("game statics")]
public class BridgeTests
{
    static BridgeTests()
    {
        GBridge.Init();
        ADCore.Init();
    }

    [Fact]
    public void EachRequestIsPrecededByAnInitUntilTheNativeSideAnswersInitSuccess()
    {
        ADCore.isInit = false;
        ADCore.queue.Clear();
        GMsg.Invoke("ad_video");
        Assert.Equal(new[] { AdMsg.Init, AdMsg.ShowVideoAd }, ADCore.queue.ToArray());
        ADCore.Update();
        ADCore.Update();
        Assert.Empty(ADCore.queue);

        GBridge.Call("init_success");
        ADCore.Update();
        Assert.True(ADCore.isInit);
        GMsg.Invoke("ad_interstitial");
        Assert.Equal(new[] { AdMsg.ShowInterstitialAd }, ADCore.queue.ToArray());
        ADCore.queue.Clear();
    }

    [Fact]
    public void RandomAdsComeAfterAGapFromTheData()
    {
        Game.data = GJson.FromRes<GameData>(C.path_game_data);
        ADCore.isInit = true;
        ADCore.random_num = 0;
        ADCore.queue.Clear();
        var shown = new List<int>();
        for (int i = 0; i < 40; i++)
        {
            GMsg.Invoke(i % 2 == 0 ? "ad_random_video" : "ad_random_interstitial");
            if (ADCore.queue.Count > 0) { shown.Add(i); ADCore.queue.Clear(); }
        }
        Assert.Equal(0, shown[0]);
        var gaps = shown.Zip(shown.Skip(1), (a, b) => b - a - 1).ToList();
        Assert.All(gaps, g => Assert.InRange(g, Game.data.ads.random_min, Game.data.ads.random_max - 1));
        Assert.True(gaps.Distinct().Count() > 1);
    }
}
