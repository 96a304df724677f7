/*
 * Covers buying heads through the shop and the pay panel, paying with too few coins, unlocking a
 * head with videos, a bought head's tail in a game, and the video bonus and interstitial after a
 * game. Buy(head) taps the buy button of the shop item at index head and waits for the pay panel.
 */
using System.Linq;
using Xunit;

public class ShopTests
{
    const string Shop = "tap menupanel/btn_shop\nwait 1\n";
    static string Buy(int head) => $"tap shoppanel/scv_shop/view/content/item(Clone)#{head}/btn_buy\nwait 0.5\n";

    [Fact]
    public void AHeadIsBoughtWithEnoughCoinsAndCanThenBeSeated()
    {
        // Pays for head 4, closes the get panel and leaves the shop, so the second screen is the
        // lobby.
        var output = Play.Run(Shop + Buy(4) + "tap paypanel/btn_pay\nwait 0.5\nscreen\nwait 1\ntap getpanel/btn_close_get\nwait 1\ntap shoppanel/btn_back\nwait 0.5\nscreen\n");
        var screens = Play.Screens(output);
        Assert.Contains("[getpanel]\n  img_select_head <ui_head4>", screens[0]);
        // The shop row for head 4 now shows its paid mark.
        Assert.Contains("img_head <ui_head4>\n          img_paid", screens[0]);
        // 100 coins less the price of 50 leaves 50.
        Assert.Contains("txt_coin \"50\"", screens[1]);
        // Head 4 now appears in the lobby grid as a draggable head.
        Assert.Contains("img_small <ui_head4>\n        drag <ui_head4>", screens[1]);
    }

    [Fact]
    public void WithoutEnoughCoinsThePayButtonBuysNothing()
    {
        var screens = Play.Screens(Play.Run(Shop + Buy(8) + "tap paypanel/btn_pay\nwait 0.5\nscreen\n" +
            "tap paypanel/btn_cancel\nwait 1\ntap shoppanel/btn_back\nwait 1\n" +
            // The same panel from the lobby's grid: after a cancel, one back from the game list goes home.
            "tap setplayerpanel/heads/grp_heads/4/btn_head\nwait 1\ntap paypanel/btn_cancel\nwait 1\n" +
            "tap setplayerpanel/btn_next\nwait 1.2\ntap selectgame/btn_back\nwait 1.2\nscreen\n"));
        // Head 8 costs more than the 100 coins held, so pay stays off and no head is given.
        Assert.Contains("btn_pay #C7C7C7 [button off]", screens[0]);
        Assert.DoesNotContain("[getpanel]", screens[0]);
        Assert.Contains("txt_coin \"100\"", screens[0]);
        Assert.Contains("[setplayerpanel]", screens[1]);
        Assert.DoesNotContain("[selectgame]", screens[1]);
    }

    [Fact]
    public void EnoughVideosUnlockAVideoHead()
    {
        // Each video is one tap followed by 1.1 seconds, so no tap falls within a second of the
        // last one.
        var video = "tap payvideopanel/btn_ad_head\nwait 1.1\n";
        var output = Play.Run("tap setplayerpanel/heads/grp_heads/9/btn_head\nwait 0.5\n" + video + video + "screen\n" +
            video + video + video + "screen\n");
        var screens = Play.Screens(output);
        // Two of the five videos needed have been watched.
        Assert.Contains("txt_select_video \"2/5\"", screens[0]);
        // The fifth video unlocks head 9: the get panel replaces the video panel, and the head
        // becomes draggable in the grid.
        Assert.Contains("[getpanel]\n  img_select_head <ui_head9>", screens[1]);
        Assert.DoesNotContain("[payvideopanel]", screens[1]);
        Assert.Contains("img_small <ui_head9>\n        drag <ui_head9>", screens[1]);
    }

    [Fact]
    public void ATailAppearsOnItsHeadsActorInGamesThatUseTails()
    {
        // Seats bought head 4 on seat 2 before game 4 starts.
        var seat = Play.Seat(4, 2);
        var output = Play.Run(Shop + Buy(4) + "tap paypanel/btn_pay\nwait 1\ntap getpanel/btn_close_get\nwait 1\ntap shoppanel/btn_back\nwait 0.5\n" +
            seat + "wait 1\n" + Play.ToGame(4));
        // The logged tails are fx_tail1 for head 4 and an empty name for head 0.
        Assert.Contains("\n4 fx_tail1\n", output);
        Assert.Contains("\n0 \n", output);
    }

    [Fact]
    public void AVideoPaysItsBonusAndGoingBackToTheListShowsAnInterstitial()
    {
        // Waits out game 4 with no touch, then watches the reward video on the results.
        var output = Play.Run(Play.ToGame(4) + "wait 31\ntap rewardpanel/btn_ad_outcome\nwait 0.5\nscreen\n" +
            "wait 1\ntap getcoinpanel/btn_back\nwait 1\ntap overpanel/btn_next\nwait 1\ntap punishpanel/btn_gamelist\nwait 0.5\n");
        Assert.Contains("[ad] show reward video", output);
        // The video pays +40, so 100 coins become 140.
        Assert.Contains("[getcoinpanel]\n  txt_reward_value \"+40\"\n  txt_coin \"140\"", Play.LastScreen(output));
        // Only output after the last btn_gamelist tap is searched, so the interstitial is tied to
        // going back to the list.
        Assert.Contains("[ad] show interstitial", output.Substring(output.LastIndexOf("btn_gamelist")));
    }
}
