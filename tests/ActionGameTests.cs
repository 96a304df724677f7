/*
 * Plays the mini-games through the player's command scripts and checks the printed screens: touch
 * reports a contact between two named objects, wait moves game time, and down and up press at
 * screen points.
 */
using System.Linq;
using Xunit;

public class ActionGameTests
{
    [Fact]
    public void BallsAppearOverTimeATouchScoresAndTimeEndsTheCollecting()
    {
        // Screen 0 shows a spawned ball clone, the touch by point_0's actor scores 1 for seat 0,
        // and thirty more seconds end the round with P1 winning on 1.
        var output = Play.Run(Play.ToGame(4) + "screen\ntouch game4/point_0/actor game4/point_ball/ball_random_move\nwait 0.5\nscreen\nwait 30\nscreen\n");
        var screens = Play.Screens(output);
        Assert.Contains("game4/point_ball/ball_random_move(Clone) at", screens[0]);
        Assert.Contains("score_0\n    txt \"1\"\n  score_1\n    txt \"0\"", screens[1]);
        Assert.Contains("txt_name \"P1\"\n      txt_score \"1\"\n      img_win", screens[2]);
    }

    [Fact]
    public void AHitPlayerIsOutAndTheLastStandingEndsTheDodging()
    {
        // The path ends at point_, so appending 1/actor hits game5/point_1/actor and 2/actor hits
        // the next player.
        const string Killer = "touch game5/point_ball/killmove/ball_killer game5/point_";
        var output = Play.Run(Play.Seat(2, 2) + Play.ToGame(5) + Killer + "1/actor\nwait 0.5\nscreen\n" + Killer + "2/actor\nwait 1\nscreen\n");
        Assert.Contains("shot sfx_snowball_hit", output);
        var screens = Play.Screens(output);
        // The hit player's score shows 0 while playing; the empty seat shows no score.
        Assert.Contains("[room8panel]\n  score_0\n    txt \"1\"\n  score_1\n    txt \"0\"\n  score_2\n    txt \"1\"\n[", screens[0]);
        var results = screens[1];
        Assert.Contains("txt_name \"P1\"\n      txt_score \"1\"\n      img_win", results);
        Assert.Contains("txt_name \"P2\"\n      txt_score \"0\"", results);
    }

    static int Killers(string screen) => screen.Split('\n').Count(l => l.Contains("ball_killer"));

    [Fact]
    public void WavesGrowWithTime()
    {
        // The screens fall at 1.9, 2.1, 29.0 and 29.5 seconds, so each pair brackets one wave: two
        // killers arrive in the first, four in the later one.
        var screens = Play.Screens(Play.Run(Play.ToGame(5) + "wait 1.9\nscreen\nwait 0.2\nscreen\nwait 26.9\nscreen\nwait 0.5\nscreen\n"));
        Assert.Equal(2, Killers(screens[1]) - Killers(screens[0]));
        Assert.Equal(4, Killers(screens[3]) - Killers(screens[2]));
    }

    [Fact]
    public void PressingNearTheBallPushesItAwayWeakerFartherAndReleaseStops()
    {
        // "3 0" and "1 0" parse as screen points, so down only sets the mouse; with the ball at x
        // 0 the push is -2.8 from 3 away, a stronger -3.6 from 1 away, and six seconds after
        // release the ball has stopped.
        var output = Play.Run(Play.ToGame(9) + "down 3 0\nwait 0.5\nscreen\nup 3 0\nwait 6\nscreen\ndown 1 0\nwait 0.5\nscreen\nup 1 0\nwait 20\nscreen\n");
        var screens = Play.Screens(output);
        Assert.Contains("ball_a at (0.0, 0.5, 0.0) moving (-2.8, 0.0, 0.0)", screens[0]);
        Assert.Contains("ball_a at (0.0, 0.5, 0.0) moving (-0.0, 0.0, 0.0)", screens[1]);
        Assert.Contains("ball_a at (0.0, 0.5, 0.0) moving (-3.6, 0.0, 0.0)", screens[2]);
        Assert.Contains("[overpanel]", screens[3]);
    }
}
