/*
 * Tests the two turn games through the player process. In game 1 a tap drops a swinging box, a
 * standing box scores, and a box on the ground puts its player out. In game 2 a flick sends a puck
 * whose power is capped and shown on an energy bar, and pucks in the zone score until one player
 * reaches the total.
 */
using Xunit;

public class TurnGameTests
{
    /// <summary>
    /// Pressing and releasing at screen point 0 0 drops the swinging box.
    /// </summary>
    const string DropBox = "down 0 0\nup 0 0\n";

    [Fact]
    public void ATapDropsTheSwingingBoxAndAStandingBoxScoresForItsPlayer()
    {
        var output = Play.Run(Play.ToGame(1) + "screen\n" + DropBox + "wait 2\nscreen\n");
        var screens = Play.Screens(output);
        // Before the drop, the box swings under point_food.
        Assert.Contains("game1/point_food/obj/box", screens[0]);
        var after = screens[1];
        // After the drop, one box stands in the scene and a new box swings for the next player.
        Assert.Contains("game1/obj/box", after);
        Assert.Contains("game1/point_food/obj/box", after);
        // The standing box scores 1 for player 1, while player 2 is still on 0.
        Assert.Contains("img_head <ui_head0>\n      txt_score \"1\"", after);
        Assert.Contains("img_head <ui_head1>\n      txt_score \"0\"", after);
    }

    [Fact]
    public void ABoxOnTheGroundPutsItsPlayerOutAndAllOutEndsInResults()
    {
        // box*#1 picks the second matching box, the one player 2 dropped, and touching the ground
        // with it puts player 2 out. A second fallen box later ends the game.
        var output = Play.Run(Play.ToGame(1) + DropBox + "wait 2\n" + DropBox + "wait 0.2\ntouch game1/obj/box*#1 game1/ground\nwait 2\nscreen\n" +
            DropBox + "wait 2\n" + DropBox + "wait 0.2\ntouch game1/obj/box*#2 game1/ground\nwait 5\nscreen\n");
        var screens = Play.Screens(output);
        // Player 2, who is out, shows a different colour from player 1's.
        Assert.Contains("img_color #808080\n      img_head <ui_head1>", screens[0]);
        Assert.Contains("img_color #FF5A5A\n      img_head <ui_head0>", screens[0]);
        Assert.Contains("game1_over", output);
        Assert.Contains("[overpanel]", screens[1]);
    }

    const string Puck = "game2/point_ball/ball_ice_circle";
    /// <summary>
    /// A drag from 0 0 down by 3, past the cap.
    /// </summary>
    const string Flick = "down 0 0\nmove 0 -3\nup 0 -3\n";
    const string InZone = "touch " + Puck + " game2/zone\n";

    [Fact]
    public void AFlickIsCappedAndShownOnTheEnergyBar()
    {
        // A drag of 0.05 fills the bar to 0.50, and a drag of 3 prints the bar with no fill value.
        var output = Play.Run(Play.ToGame(2) + "wait 1\ndown 0 0\nmove 0 -0.05\nscreen\nmove 0 -3\nscreen\nup 0 -3\nscreen\n" +
            "touch " + Puck + " game2/wall_left\ntouch " + Puck + " game2/floor\n");
        var screens = Play.Screens(output);
        Assert.Contains("[shootpanel]\n  img_energy fill 0.50", screens[0]);
        Assert.Contains("[shootpanel]\n  img_energy\n", screens[1]);
        // The cap of 10 becomes a speed of 10/60 in the frame of the flick.
        Assert.Contains(Puck + " at (0.0, 0.0, 0.0) moving (0.0, 0.0, 0.2)", screens[2]);
        // A wall plays the hit effect; the floor past the ice drops the puck.
        Assert.Contains("game2/wall_left\n[fx] play fx\n", output);
        Assert.Contains("game2/floor\n[sound] shot sfx_cup_drop\n", output);
    }

    [Fact]
    public void PucksInTheZoneScoreAndTheFirstToTheTotalEndsTheGame()
    {
        // Flicks alternate between P1 and P2, and only P1's flicks are touched into the zone: two
        // before the first screen and a third after it.
        var output = Play.Run(Play.ToGame(2) + "wait 1\n" + Flick + InZone + "wait 3\n" + Flick + "wait 3\n" + Flick + InZone + "wait 3\n" +
            Flick + "wait 3\nscreen\n" + Flick + InZone + "wait 3\nscreen\n");
        var screens = Play.Screens(output);
        Assert.Contains("img_head <ui_head0>\n      txt_score \"2\"", screens[0]);
        Assert.DoesNotContain("[overpanel]", screens[0]);
        Assert.Contains("[overpanel]", screens[1]);
        // P1's third puck in the zone reaches the total, which ends the game with P1 winning.
        Assert.Contains("txt_name \"P1\"\n      txt_score \"3\"\n      img_win", screens[1]);
    }
}
