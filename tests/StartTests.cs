/*
 * Starts the player in a fresh folder and checks the lobby's first screen of coins and zh texts.
 * It then switches to English in one run and checks that a later run in the same folder starts in
 * English, with the English logo.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsTheLobbyWithCoinsAndTextsOfTheSavedLanguage()
    {
        var folder = Play.NewFolder();
        var first = Play.Run("screen\n", folder);
        Assert.DoesNotContain("Error", first);
        var screen = Play.LastScreen(first);
        Assert.Contains("[setplayerpanel]", screen);
        Assert.Contains("txt_coin \"100\"", screen);
        Assert.Contains("txt_select_title \"选择角色\"", screen);

        Play.Run("tap menupanel/btn_settings\nwait 1\ntap settingspanel/btn_language\ntap settingspanel/grp_select_language/content/btn_select_en\n", folder);
        var again = Play.LastScreen(Play.Run("screen\n", folder));
        Assert.Contains("txt_select_title \"Choose players\"", again);
        Assert.Contains("spi_logo spine <en_logo>", again);
    }
}
