/*
 * Drives the player-setup and game-select panels with command scripts and checks the printed
 * screens: seating by dragging heads, removing seats and rows, naming players, refusals for too
 * few players or unfit teams, and the game intro.
 */
using Xunit;

public class LobbyTests
{
    const string Seats = "setplayerpanel/grp_playersshow/";

    [Fact]
    public void AnOwnedHeadDraggedOntoASeatSeatsThatPlayerAndTheCloseButtonRemovesOne()
    {
        // After head 2 goes to seat 2, seat 0's head is tapped and its close button empties that
        // seat, so seats 0 and 3 end hidden while seat 1 keeps head 1.
        var output = Play.Run(
            Play.Seat(2, 2) +
            // Head 2 is seated now: a second drag of it seats nobody.
            Play.Seat(2, 3) +
            "tap " + Seats + "seat0/img_head\nwait 0.2\ntap " + Seats + "seat0/btn_closeplayer\nwait 0.2\nscreen\n");
        var screen = Play.LastScreen(output);
        Assert.Contains("seat2 #FFC83D\n      img_head <ui_head2>", screen);
        // The new seat's name row shows at once.
        Assert.Contains("img_head <ui_head2>\n      inp_name input \"P3\"", screen);
        Assert.Contains("seat3 #5ED66B\n      img_head (image hidden)", screen);
        Assert.Contains("seat0 #FF5A5A\n      img_head (image hidden)", screen);
        Assert.Contains("seat1 #4DA6FF\n      img_head <ui_head1>", screen);
    }

    [Fact]
    public void ATypedNameIsSavedForItsPlayerAndDeleteRemovesThatPlayer()
    {
        // Both runs share one folder, so the second run, which only prints a screen, reads back
        // what the first one saved.
        var folder = Play.NewFolder();
        // row#0 and row#1 pick the first and second rows of that name, counting from 0.
        var first = Play.Run("tap setplayerpanel/grp_setplayer/row#0/btn_delete\nwait 0.2\n" +
                 "type setplayerpanel/grp_setplayer/row#1/inp_name Mia\nwait 0.2\nscreen\n", folder);
        // The deleted row hides at once.
        Assert.DoesNotContain("inp_name input \"P1\"", Play.LastScreen(first));
        var screen = Play.LastScreen(Play.Run("screen\n", folder));
        Assert.Contains("seat0 #FF5A5A\n      img_head (image hidden)", screen);
        Assert.Contains("inp_name input \"Mia\"", screen);
        Assert.DoesNotContain("inp_name input \"P1\"", screen);
        Assert.Contains("img_head <ui_head1>\n      inp_name input \"Mia\"", screen);
    }

    [Fact]
    public void TappingAGameOpensItsIntroAndRandomPicksOne()
    {
        // game(Clone)#0 is the first game tile, and its intro then starts game 1; the random
        // button is expected to pick index 8.
        var output = Play.Run("tap setplayerpanel/btn_next\nwait 1.2\ntap selectgame/games/grp_games/game(Clone)#0\nwait 0.5\nscreen\n" +
                              "wait 1\ntap loadingpanel/btn_next\nwait 0.5\n");
        Assert.Contains("[loadingpanel]", Play.LastScreen(output));
        Assert.Contains("game1_play", output);

        var random = Play.Run("tap setplayerpanel/btn_next\nwait 1.2\ntap selectgame/btn_random\nwait 0.5\nscreen\n");
        Assert.Contains("go index:8", random);
        Assert.Contains("txt_game_name \"打地鼠\"", Play.LastScreen(random));
    }

    [Fact]
    public void TooFewPlayersOrTeamsThatCantBeMadeShowTheTipInstead()
    {
        // Deleting row 1 leaves a single player.
        var one = Play.Run("tap setplayerpanel/grp_setplayer/row#1/btn_delete\nwait 0.2\ntap setplayerpanel/btn_next\nwait 1.2\n" +
                           "tap selectgame/games/grp_games/game(Clone)#0\nwait 0.3\nscreen\n");
        Assert.Contains("txt_tipwords \"至少需要两名玩家\"", Play.LastScreen(one));

        // Seats 0 and 1 are one side, so the team game (the third) is refused for these two.
        var sameSide = Play.Run("tap setplayerpanel/btn_next\nwait 1.2\ntap selectgame/games/grp_games/game(Clone)#2\nwait 0.3\nscreen\n");
        Assert.Contains("txt_tipwords \"两人游戏需要分在两边\"", Play.LastScreen(sameSide));

        // Filling seat 2 makes three players, an odd count.
        var three = Play.Run(Play.Seat(2, 2) +
                             "tap setplayerpanel/btn_next\nwait 1.2\ntap selectgame/games/grp_games/game(Clone)#2\nwait 0.3\nscreen\n");
        Assert.Contains("txt_tipwords \"分队游戏需要偶数玩家\"", Play.LastScreen(three));
    }

    [Fact]
    public void TheIntroShowsTheGamesIconNameAndRule()
    {
        // item(Clone)#6 is the seventh item counting from 0, so its intro shows game7's icon.
        var screen = Play.LastScreen(Play.Run("tap setplayerpanel/btn_next\nwait 1.2\n" +
            "tap selectgamepanel/scv_view/Viewport/Content/item(Clone)#6\nwait 0.5\nscreen\n"));
        Assert.Contains("img_game_icon <game7>", screen);
        Assert.Contains("txt_game_name \"极速赛跑\"", screen);
        Assert.Contains("txt_game_rule \"快速点击冲向终点\"", screen);
    }
}
