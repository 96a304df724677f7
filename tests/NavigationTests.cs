/*
 * Drives the player process through lobby and overlay buttons and compares printed screens to see
 * which panel is showing after each step. Each step is separated by wait 1 because a tap less than
 * a second after the previous one can be ignored, as the settings check relies on.
 */
using Xunit;

public class NavigationTests
{
    [Fact]
    public void ButtonsMoveThroughTheLobbyAndOverlays()
    {
        var output = Play.Run(
            "tap setplayerpanel/btn_next\nwait 0.2\nscreen\n" +
            "wait 1\ntap selectgame/btn_back\nwait 0.2\nscreen\n" +
            "wait 1\ntap menupanel/btn_settings\nwait 0.2\ntap settingspanel/btn_back\nwait 0.2\nscreen\n" +
            "wait 1\ntap settingspanel/btn_back\nwait 0.2\nscreen\n");
        Assert.DoesNotContain("Error", output);
        var screens = Play.Screens(output);
        // The next button replaces the lobby with the game list.
        Assert.Contains("[selectgame]", screens[0]);
        Assert.DoesNotContain("[setplayerpanel]", screens[0]);
        // The game list's back button returns to the lobby.
        Assert.Contains("[setplayerpanel]", screens[1]);
        Assert.DoesNotContain("[selectgame]", screens[1]);
        // The back tap came within a second of the settings tap, so it was ignored.
        Assert.Contains("[settingspanel]", screens[2]);
        // After a full second, the second back tap counts and the settings overlay closes.
        Assert.DoesNotContain("[settingspanel]", screens[3]);
    }

    [Fact]
    public void AButtonWhoseConditionIsFalseIsNotInteractable()
    {
        // 100 coins: head 4 costs 50, head 8 costs 200.
        var output = Play.Run(
            "tap menupanel/btn_shop\nwait 1\ntap shoppanel/scv_shop/view/content/item(Clone)#4/btn_buy\nscreen\n" +
            "wait 1\ntap paypanel/btn_cancel\nwait 1\ntap shoppanel/scv_shop/view/content/item(Clone)#8/btn_buy\nscreen\n");
        var screens = Play.Screens(output);
        // Head 4 is affordable with 100 coins, so pay is an active button. Head 8 is not, so pay
        // prints with its off tint and is marked off.
        Assert.Contains("btn_pay [button]", screens[0]);
        Assert.Contains("btn_pay #C7C7C7 [button off]", screens[1]);
    }
}
