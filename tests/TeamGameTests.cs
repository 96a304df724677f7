/*
 * Tests game 3, the team game, with players on seats 0 and 2. Heads are dragged from the formation
 * panel onto frame slots, and the game starts once both are placed on opposite sides. A doubled
 * side or a taken slot keeps the formation panel up. Later tests push a joystick and score by
 * touching the ball to each goal until a win count ends the game.
 */
using Xunit;

public class TeamGameTests
{
    // Players on seats 0 and 2, then the team game from the list, past its intro.
    static readonly string ToFormation =
        Play.Seat(2, 2) +
        "tap setplayerpanel/grp_setplayer/row#1/btn_delete\nwait 0.2\ntap setplayerpanel/btn_next\nwait 1.2\n" +
        "tap selectgamepanel/scv_view/Viewport/Content/item(Clone)#2\nwait 0.5\ntap loadingpanel/btn_next\nwait 1\n";

    /// <summary>
    /// Drags the head of the player-th formation slot onto the frame's team slot with the given
    /// number.
    /// </summary>
    static string Drop(int player, int slot) =>
        $"down formationpanel/group_player/slot(Clone)#{player}/head\nmove formationpanel/frame/team{slot}\nup formationpanel/frame/team{slot}\nwait 0.2\n";

    [Fact]
    public void EachHeadDroppedOnATeamSlotJoinsItAndAllInTeamsStartsTheGame()
    {
        var output = Play.Run(ToFormation + "screen\n" + Drop(0, 0) + Drop(2, 3) + "wait 1\nscreen\n");
        var screens = Play.Screens(output);
        // The formation panel lists only the two seated players' heads, 0 and 2.
        Assert.Contains("slot(Clone)\n      head <ui_head0>\n    slot(Clone)\n      head <ui_head2>", screens[0]);
        Assert.Contains("game3_play", output);
        Assert.Contains("[joystickpanel]", screens[1]);
    }

    [Fact]
    public void TwoPlayersOnOneSideShakeThePanelInstead()
    {
        // Slots 0 and 1 are on one side, so the second drop plays sfx_selected_role and the game
        // does not start.
        var output = Play.Run(ToFormation + Drop(0, 0) + Drop(2, 1) + "wait 0.5\nscreen\n");
        Assert.Contains("shot sfx_selected_role", output);
        Assert.DoesNotContain("game3_play", output);
        Assert.Contains("[formationpanel]", Play.LastScreen(output));
    }

    [Fact]
    public void ASecondHeadOnATakenSlotIsRefused()
    {
        // Both heads are dropped on slot 0, then player 2 moves on to slot 3, which starts the
        // game.
        var output = Play.Run(ToFormation + Drop(0, 0) + Drop(2, 0) + "wait 0.5\nscreen\n" + Drop(2, 3) + "wait 0.5\n");
        // Output before the screen command covers only the refused drop.
        var refused = output.Substring(0, output.IndexOf("> screen"));
        Assert.DoesNotContain("game3_play", refused);
        Assert.Contains("[formationpanel]", Play.LastScreen(output));
        Assert.Contains("game3_play", output);
    }

    const string Ball = "game3/point_ball/ball_foot";

    [Fact]
    public void AJoystickMovesItsPlayerAndGoalsScoreUntilTheWinCountEndsIt()
    {
        var output = Play.Run(ToFormation + Drop(0, 0) + Drop(2, 3) + "wait 1\n" +
            "down joystickpanel/group/joystick0/knob\nmove 50 0\nwait 0.5\nscreen\nup 50 0\n" +
            $"touch {Ball} game3/goal0\nwait 2.5\ntouch {Ball} game3/goal1\nwait 2.5\ntouch {Ball} game3/goal0\nwait 3\nscreen\n");
        var screens = Play.Screens(output);
        // A push of 50 to the right moves player 1 at 5.8 along x.
        Assert.Contains("game3/point_0/actor(Clone) at (-3.0, 0.5, 0.0) moving (5.8, 0.0, 0.0)", screens[0]);
        var results = screens[1];
        // Two touches on goal0 give P1's side 2 and one on goal1 gives P3's side 1. That ends the
        // game with img_win0 shown.
        Assert.Contains("[over3panel]\n  img_win0\n", results);
        Assert.Contains("txt_name \"P1\"\n      txt_score \"2\"", results);
        Assert.Contains("txt_name \"P3\"\n      txt_score \"1\"", results);
        // Team results show no punishment mark.
        Assert.DoesNotContain("img_punish", results);
    }

    [Fact]
    public void AGoalReplaysAfterTwoSecondsAndNoGoalCountsMeanwhile()
    {
        var output = Play.Run(ToFormation + Drop(0, 0) + Drop(2, 3) + "wait 1\n" +
            $"touch {Ball} game3/goal0\ntouch {Ball} game3/goal1\nwait 1\nscreen\nwait 1.2\n");
        // The last wait 1.2 comes after the screen, so output from that point on holds the
        // replay's start sound.
        int replay = output.LastIndexOf("> wait 1.2");
        var before = Play.LastScreen(output.Substring(0, replay));
        // goal0 counted 1, while goal1, touched during the pause, counted nothing.
        Assert.Contains("score_0\n    txt \"1\"\n  score_1\n    txt \"0\"", before);
        Assert.DoesNotContain("sfx_football_start", before);
        Assert.Contains("sfx_football_start", output.Substring(replay));
    }
}
