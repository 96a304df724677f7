/*
 * Checks what the game sends across the native bridge, read from the player's [java] output lines,
 * and the spacing of random ads, once through whole played rounds and once by raising the ad
 * messages directly.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// Tests in this collection run one at a time, as they share the game's static state.
/// </summary>
[Collection("game statics")]
public class BridgeTests
{
    static BridgeTests()
    {
        ADCore.Init();
    }

    // The dodge game from the list, one player hit, then through the results back to the list.
    const string Round = "tap selectgamepanel/scv_view/Viewport/Content/item(Clone)#4\nwait 0.5\ntap loadingpanel/btn_next\nwait 1\n" +
        "touch game5/point_ball/killmove/ball_killer game5/point_1/actor\nwait 1\ntap rewardpanel/btn_game_reward\nwait 1\n" +
        "tap getcoinpanel/btn_back\nwait 1\ntap overpanel/btn_next\nwait 1\ntap punishpanel/btn_gamelist\nwait 1\n";

    /// <summary>
    /// Keeps lines that start with [java] and takes the text after SendMsg( without the closing
    /// bracket, so a line ending SendMsg(Init) gives Init.
    /// </summary>
    static List<string> Sent(string output) =>
        output.Split('\n').Where(l => l.StartsWith("[java]")).Select(l => l.Split("SendMsg(")[1].TrimEnd(')')).ToList();

    [Fact]
    public void EachRequestIsPrecededByAnInitUntilTheNativeSideAnswersInitSuccessAndRandomAdsKeepTheirCadence()
    {
        var output = Play.Run("tap setplayerpanel/btn_next\nwait 1.2\n" + Round + "send Bridge Call init_success\nwait 0.5\n" + Round + Round + Round);
        // Each round has one tap on selectgamepanel, so four rounds give five parts: before the
        // first round, then one per round, with init_success sent at the end of the first.
        var parts = output.Split("> tap selectgamepanel/");
        Assert.Equal(new[] { "Init" }, Sent(parts[0]));
        // The first game start asks for a video; the next ones wait out the gap.
        Assert.Equal(new[] { "Init", "ShowVideoAd" }, Sent(parts[1]));
        Assert.Empty(Sent(parts[2]));
        Assert.Empty(Sent(parts[3]));
        Assert.Equal(new[] { "ShowVideoAd" }, Sent(parts[4]));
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
        // Each gap counts the calls between two shown ads, so shows at 0 and 5 give 4; gaps must
        // lie from random_min to random_max - 1 and must not all be equal.
        var gaps = shown.Zip(shown.Skip(1), (a, b) => b - a - 1).ToList();
        Assert.All(gaps, g => Assert.InRange(g, Game.data.ads.random_min, Game.data.ads.random_max - 1));
        Assert.True(gaps.Distinct().Count() > 1);
    }
}
