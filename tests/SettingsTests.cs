/*
 * Checks settings through the player process: the sound and vibration switches and whether they
 * are saved, the language list, and a language switch across texts, images and the logo. It also
 * checks clearing data and the developer overlay's bridge and sample checks. One test sets
 * GLocal's dictionary directly in this process to check its fallback for a missing key. Tests that
 * check saving run the player again in the same folder.
 */
using System.Collections.Generic;
using Xunit;

public class SettingsTests
{
    /// <summary>
    /// Opens settings, then waits a second so that the next tap is not one of those ignored for
    /// following too soon.
    /// </summary>
    const string Settings = "tap menupanel/btn_settings\nwait 1\n";
    /// <summary>
    /// In game 1, drops the box and makes it touch the ground. This is the step the test checks for
    /// a shot sound and a vibration.
    /// </summary>
    const string FallenBox = "down 0 0\nup 0 0\nwait 0.2\ntouch game1/obj/box* game1/ground\nwait 0.2\n";

    [Fact]
    public void SoundAndVibrationSwitchTakeEffectAndAreSaved()
    {
        var folder = Play.NewFolder();
        var output = Play.Run(Settings + "tap settingspanel/btn_sound\nwait 0.2\ntap settingspanel/btn_vibrate\nwait 0.2\nscreen\n" +
            "tap settingspanel/btn_back\nwait 1\n" + Play.ToGame(1) + FallenBox, folder);
        // Turning sound off stops the lobby music at once.
        Assert.Contains("[sound] stop bgm_lobby", output);
        Assert.Contains("btn_sound [button]\n    off\n  btn_vibrate [button]\n    off", Play.LastScreen(output));
        // Only output from game1_play on is searched, so sounds from before the switches are not
        // counted.
        var game = output.Substring(output.IndexOf("game1_play"));
        Assert.DoesNotContain("[sound] shot", game);
        Assert.DoesNotContain("[device] vibrate", game);

        // A new run in the same folder shows both switches still off.
        var again = Play.Run(Settings + "screen\n", folder);
        Assert.Contains("btn_sound [button]\n    off\n  btn_vibrate [button]\n    off", Play.LastScreen(again));

        // A fresh folder has vibration on, so the same fallen box vibrates.
        Assert.Contains("[device] vibrate", Play.Run(Play.ToGame(1) + FallenBox));
    }

    [Fact]
    public void TheLanguageListOpensAndCloses()
    {
        // The language button toggles the list: the first tap opens it and the second closes it.
        var screens = Play.Screens(Play.Run(Settings + "tap settingspanel/btn_language\nscreen\ntap settingspanel/btn_language\nscreen\n"));
        Assert.Contains("grp_select_language\n    content\n      btn_select_zh", screens[0]);
        Assert.DoesNotContain("grp_select_language", screens[1]);
    }

    [Fact]
    public void ALanguageChangesEveryBoundTextImageAndTheLogo()
    {
        // The game list is opened once in zh before the switch.
        var output = Play.Run("tap setplayerpanel/btn_next\nwait 1.2\ntap selectgame/btn_back\nwait 1.2\n" +
            Settings + "tap settingspanel/btn_language\nscreen\ntap settingspanel/grp_select_language/content/btn_select_tc\nwait 0.2\nscreen\n" +
            "tap settingspanel/btn_back\nwait 1\ntap setplayerpanel/btn_next\nwait 1.2\nscreen\n");
        var screens = Play.Screens(output);
        // Each option in the open list is labelled in its own language.
        Assert.Contains("txt_zh \"简体中文\"\n      btn_select_tc [button]\n        txt_tc \"繁體中文\"\n      btn_select_en [button]\n        txt_en \"English\"", screens[0]);
        // screens[2] is the game list reached after the switch, and its item name now shows in tc.
        Assert.Contains("img_icon <game1>\n          txt_name \"疊箱子\"", screens[2]);
        // screens[1] follows the tc tap: the texts, the title image, the logo spine and the
        // current language name all change.
        var screen = screens[1];
        Assert.Contains("txt_select_title \"選擇角色\"", screen);
        Assert.Contains("tmp_select_tip \"把頭像拖到座位上\"", screen);
        Assert.Contains("img_title <tc_title>", screen);
        Assert.Contains("spi_logo spine <tc_logo>", screen);
        Assert.Contains("txt_current_language \"繁體中文\"", screen);
        Assert.Contains("txt_settings_title \"設定\"", screen);
    }

    [Fact]
    public void AMissingKeyShowsAsKeyAndItsName()
    {
        GLocal.dic = new Dictionary<string, string> { { "start", "Start" } };
        Assert.Equal("Start", GLocal.Get("start"));
        // A key missing from the dictionary comes back as key_ followed by the key itself.
        Assert.Equal("key_nothing", GLocal.Get("nothing"));
    }

    [Fact]
    public void DataSurvivesARestartAndClearingStartsAnew()
    {
        var folder = Play.NewFolder();
        // The first run renames player 1 and buys head 4, which costs 50.
        Play.Run("type setplayerpanel/grp_setplayer/row#0/inp_name Ada\nwait 0.2\n" +
                 "tap menupanel/btn_shop\nwait 1\ntap shoppanel/scv_shop/view/content/item(Clone)#4/btn_buy\nwait 0.5\ntap paypanel/btn_pay\nwait 0.5\n", folder);
        var kept = Play.LastScreen(Play.Run("screen\n", folder));
        // 100 minus 50 leaves 50, and a new run reads it back together with the typed name.
        Assert.Contains("txt_coin \"50\"", kept);
        Assert.Contains("inp_name input \"Ada\"", kept);

        Play.Run(Settings + "tap settingspanel/btn_develper\nwait 0.5\ntap devpanel/btn_clear_data\nwait 0.2\n", folder);
        // After clearing data from the developer overlay, a new run shows the starting 100 coins
        // and the default name again.
        var fresh = Play.LastScreen(Play.Run("screen\n", folder));
        Assert.Contains("txt_coin \"100\"", fresh);
        Assert.Contains("inp_name input \"P1\"", fresh);
    }

    [Fact]
    public void TheDeveloperOverlayTalksOverTheBridgeAndRunsItsChecks()
    {
        // The send command puts a call into the bridge, and the overlay's call text then shows it.
        // The remaining taps and keys run the canvas test buttons.
        var output = Play.Run(Settings + "tap settingspanel/btn_develper\nsend Bridge Call pong\nwait 0.5\n" +
            "type devpanel/tests/bridge/inp_info hello\ntap devpanel/tests/bridge/btn_send\n" +
            "tap devpanel/tests/canvas_test/btn_scv\nkey A\ntap devpanel/tests/canvas_test/btn_normal#1\nkey B\nscreen\n");
        Assert.Contains("txt_call \"pong   \"", Play.LastScreen(output));
        // The developer checks log postfix expressions with their values: 1 2 3 * + is 1 + 2 × 3 =
        // 7, and 1 2 + 3 * is (1 + 2) × 3 = 9.
        Assert.Contains(" 1 2 3 * +\n7\n", output);
        Assert.Contains(" 1 2 + 3 *\n9\n", output);
        Assert.Contains("\nsettingspanel\n", output);
        Assert.Contains("\nfirst\nsecond\n", output);
        Assert.Contains("click scv.", output);
        Assert.Contains("on click 1", output);
        Assert.Contains("[anim] anim_test anim_score", output);
    }
}
