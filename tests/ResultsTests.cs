/*
 * Plays game 4 to its end through the player process and checks the results rows, the punishment
 * panel, and claiming of the game and offline coin rewards. Tests that check saving pass one
 * folder to several runs. Before the offline test's second run, the saved prefs file is edited so
 * that the saved time lies an hour earlier.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Xunit;

public class ResultsTests
{
    // The collecting game, in which player 1 touches one ball; it ends after 30 seconds.
    const string CollectOne = "touch game4/point_0/actor game4/point_ball/ball_random_move\nwait 31\n";

    [Fact]
    public void ResultsShowEachSeatedPlayersHeadNameScoreAndMarks()
    {
        var results = Play.LastScreen(Play.Run(Play.ToGame(4) + CollectOne + "screen\n"));
        // Player 1 touched one ball, so P1 scores 1 and wins, while P2 with 0 gets the punishment
        // mark.
        Assert.Contains("img_head <ui_head0>\n      txt_name \"P1\"\n      txt_score \"1\"\n      img_win", results);
        Assert.Contains("img_head <ui_head1>\n      txt_name \"P2\"\n      txt_score \"0\"\n      img_ball (image hidden)\n      img_punish", results);
        // The empty seats' rows show no winner colour.
        Assert.All(results.Split("item(Clone)").Skip(3), r => Assert.DoesNotContain("img_color_win", r));
    }

    [Fact]
    public void WhenAllTieEveryoneShowsThePenaltyAndNobodyWins()
    {
        var results = Play.LastScreen(Play.Run(Play.ToGame(4) + "wait 31\nscreen\n"));
        // Splitting on item(Clone) leaves the screen's header as the first part, so
        // Skip(1).Take(2) are the two seated players' rows.
        var rows = results.Split("item(Clone)").Skip(1).Take(2).ToList();
        Assert.All(rows, r => Assert.Contains("img_punish", r));
        Assert.All(rows, r => Assert.DoesNotContain("img_win\n", r));
        Assert.All(rows, r => Assert.DoesNotContain("img_color_win", r));
    }

    [Fact]
    public void ThePunishmentShowsTheDrawnOnesAndTheChosenWithItsNameAndText()
    {
        var screen = Play.LastScreen(Play.Run(Play.ToGame(4) + CollectOne + "tap rewardpanel/btn_game_reward\nwait 1\ntap getcoinpanel/btn_back\nwait 1\n" +
            "tap overpanel/btn_next\nwait 0.5\nscreen\n"));
        Assert.Contains("[punishpanel]", screen);
        // Text before grp_punishselectshow is the drawn list, and its txt_name lines are the three
        // drawn punishments.
        var drawn = screen.Split("grp_punishselectshow")[0].Split('\n').Where(l => l.Contains("txt_name")).ToList();
        Assert.Equal(3, drawn.Count);
        Assert.Equal(3, drawn.Distinct().Count());
        // The chosen name is the quoted text after txt_punish_select_name, up to the next quote.
        var name = screen.Split("txt_punish_select_name \"")[1].Split('"')[0];
        Assert.Contains(drawn, l => l.Contains("\"" + name + "\""));
        // The info text prints as the chosen name, an escaped newline, then a fixed line.
        Assert.Contains("txt_punish_select_info \"" + name + "\\n完成后回到游戏\"", screen);
    }

    [Fact]
    public void AFinishedGamesRewardIsClaimedIntoCoinsThatAreSaved()
    {
        var folder = Play.NewFolder();
        // screens[0] is the reward panel before the claim, and screens[1] is the coin panel after
        // it.
        var output = Play.Run(Play.ToGame(4) + CollectOne + "screen\ntap rewardpanel/btn_game_reward\nwait 0.5\nscreen\n", folder);
        var screens = Play.Screens(output);
        Assert.Contains("txt_reward_title \"奖励\"\n  txt_game_reward_value \"+20\"", screens[0]);
        // Starting coins of 100 plus the game's reward of 20 give 120.
        Assert.Contains("[getcoinpanel]\n  txt_reward_value \"+20\"\n  txt_coin \"120\"", screens[1]);
        // A later run in the same folder still shows 120, so the claim was saved.
        Assert.Contains("txt_coin \"120\"", Play.LastScreen(Play.Run("screen\n", folder)));
    }

    /// <summary>
    /// Subtracts one hour of ticks from the saved time, which is 3,600 × 10,000,000 =
    /// 36,000,000,000. The prefs file keeps the player list as a JSON string under data/PlayerList,
    /// so it is parsed a second time and written back as a string.
    /// </summary>
    static void AwayForAnHour(string folder)
    {
        var file = Path.Combine(folder, "playerprefs.json");
        var prefs = JsonNode.Parse(File.ReadAllText(file));
        var data = JsonNode.Parse(prefs["data/PlayerList"].GetValue<string>());
        data["time"] = data["time"].GetValue<long>() - TimeSpan.FromHours(1).Ticks;
        prefs["data/PlayerList"] = data.ToJsonString();
        File.WriteAllText(file, prefs.ToJsonString());
    }

    [Fact]
    public void TheOfflineRewardIsOfferedAfterTimeAwayButNotOnTheFirstStart()
    {
        var folder = Play.NewFolder();
        // The data's saved time is long ago, but the first start only sets the baseline.
        Assert.DoesNotContain("[offlinerewardpanel]", Play.LastScreen(Play.Run("wait 1\nscreen\n", folder)));
        AwayForAnHour(folder);
        var output = Play.Run("wait 1\nscreen\ntap offlinerewardpanel/btn_game_reward\nwait 0.5\nscreen\n", folder);
        var screens = Play.Screens(output);
        // One hour away offers a reward of +6.
        Assert.Contains("[offlinerewardpanel]\n  txt_offline_title \"离线奖励\"\n  txt_offline_reward_value \"+6\"", screens[0]);
        // Claiming it turns 100 coins into 106.
        Assert.Contains("txt_coin \"106\"", screens[1]);
    }
}
