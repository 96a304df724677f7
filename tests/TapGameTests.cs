/*
 * Tests the tap games 6, 7 and 8 through the player process. Two tests run game 6's lane roller
 * and road in this process against the engine, which is why the class joins the game statics
 * collection and runs one test at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("game statics")]
public class TapGameTests
{
    /// <summary>
    /// Builds n tap commands on the click area of the given seat, one command per line.
    /// </summary>
    static string Taps(int seat, int n) => string.Concat(Enumerable.Repeat($"tap room1panel/click{seat}\n", n));

    [Fact]
    public void TapsHopForwardAndScoreAndCarsPutPlayersOutUntilTheLast()
    {
        // Player 1 taps twice, then cars hit player 2 and later player 1.
        var output = Play.Run(Play.ToGame(6) + Taps(0, 1) + "wait 0.5\n" + Taps(0, 1) + "wait 0.5\nscreen\n" +
            "touch game6/pool_car/car game6/point_1/actor\nwait 0.5\ntouch game6/pool_car/car game6/point_0/actor\nwait 1\nscreen\n");
        var screens = Play.Screens(output);
        // Two hops moved player 1 to z 2.0, while player 2, who did not tap, stayed at z 0.0.
        Assert.Contains("game6/point_0/actor(Clone) at (-3.0, 0.5, 2.0)", screens[0]);
        Assert.Contains("game6/point_1/actor(Clone) at (-1.0, 0.5, 0.0)", screens[0]);
        // Each hop scores one, so two taps give 2.
        Assert.Contains("p0\n      img_color #FF5A5A\n      img_head <ui_head0>\n      txt_score \"2\"", screens[0]);
        // Once both players are out, player 1 with 2 wins.
        Assert.Contains("txt_name \"P1\"\n      txt_score \"2\"\n      img_win", screens[1]);
    }

    [Fact]
    public void LanesComeInRunsOfCarsBetweenStandsAndARailOnlyAfterAStand()
    {
        var roller = new GameObject("roads").AddComponent<RoadRoller>();
        // Draws 300 lane types from the roller so that its sequence rules can be checked.
        var types = Enumerable.Range(0, 300).Select(i => roller.GetRoadType()).ToList();
        int run = 0;
        for (int i = 1; i < types.Count; i++)
        {
            // A rail lane must follow a none lane.
            if (types[i] == CREnum.rail) Assert.Equal(CREnum.none, types[i - 1]);
            // run counts consecutive car lanes and resets on any other type, and the check allows
            // at most 6 in a row.
            run = types[i] == CREnum.car ? run + 1 : 0;
            Assert.InRange(run, 0, 6);
        }
        Assert.Contains(CREnum.rail, types);
        Assert.Contains(CREnum.car, types);
    }

    [Fact]
    public void ALanesFirstCarGoesBackToItsPoolOnArrival()
    {
        Engine.Reset();
        // Instantiate adds a (Clone) suffix, so the copy is renamed to pool_car for GPool.Init to
        // find by name.
        var pool = Object.Instantiate(Resources.Load<GameObject>("obj/game6").transform.Find("pool_car").gameObject);
        pool.name = "pool_car";
        GPool.Init();
        Road.line_idx = 0;
        var car = GPool.Get("pool_car").queue.Peek();
        // Building a car lane takes the pool's first car out of its queue.
        new Road(0, 1, 12, CREnum.car);
        Assert.False(GPool.Get("pool_car").queue.Contains(car));
        // After 1.5 seconds of engine time the car has arrived and is back in the queue.
        Engine.Run(1.5f);
        Assert.True(GPool.Get("pool_car").queue.Contains(car));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TapsMoveTheRacerAndFastTapsShowTheFlame()
    {
        var output = Play.Run(Play.ToGame(7) + Taps(0, 5) + "wait 1\nscreen\n" + Taps(0, 22) + "wait 1\n");
        // Five taps moved the racer to z 1.0.
        Assert.Contains("game7/point_0/actor(Clone) at (-3.0, 0.5, 1.0)", Play.Screens(output)[0]);
        // The five taps before the first screen show no flame, but the 22 taps after it play the
        // flame and later pause it.
        Assert.DoesNotContain("[fx] play flame", output.Substring(0, output.IndexOf("> screen")));
        Assert.Contains("[fx] play flame", output);
        Assert.Contains("[fx] pause flame", output);
    }

    [Fact]
    public void TheFinishRanksByTimeAndTheResultsShowTimes()
    {
        var output = Play.Run(Play.ToGame(7) + "wait 2\ntouch game7/point_1/actor game7/finish\nwait 1.5\ntouch game7/point_0/actor game7/finish\nwait 2\nscreen\n");
        var results = Play.LastScreen(output);
        // P2 reached the finish first with 2.93 seconds and wins, while P1's 4.45 seconds loses
        // and gets the punishment mark.
        Assert.Contains("txt_name \"P2\"\n      txt_score \"2.93s\"\n      img_win", results);
        Assert.Contains("txt_name \"P1\"\n      txt_score \"4.45s\"\n      img_ball (image hidden)\n      img_punish", results);
    }

    [Fact]
    public void TappingAPoppedHeadScoresForItsPlayerAndTimeEndsTheWhacking()
    {
        // Each hole is tapped three times in a row.
        var taps = string.Concat(Enumerable.Range(0, 18).Select(i => $"tap game8/holes/{i / 3}\n"));
        // Two seconds let heads pop before the 18 taps, and 35 more seconds run out the game's
        // time.
        var output = Play.Run(Play.ToGame(8) + "wait 2\n" + taps + "wait 0.2\nscreen\nwait 35\nscreen\n");
        var screens = Play.Screens(output);
        // Each head tapped scored for the player whose head it was.
        var scores = screens[0].Split("txt \"").Skip(1).Take(2).Select(t => int.Parse(t.Split('"')[0])).ToList();
        Assert.True(scores.Sum() > 0);
        // The score total equals the number of break sounds, one for each scoring hit.
        Assert.Equal(scores.Sum(), output.Split("shot sfx_hamster_break").Length - 1);
        // A whacked head scores once: the second and third taps on its hole find it empty.
        var tapped = output.Split("> tap game8/holes/").Skip(1).ToList();
        // Taps with i % 3 of 1 or 2 are repeats on the same hole, so their output up to the next
        // command must hold no break sound.
        Assert.All(Enumerable.Range(0, 18).Where(i => i % 3 > 0), i => Assert.DoesNotContain("sfx_hamster_break", tapped[i].Split("\n> ")[0]));
        Assert.Contains("[overpanel]", screens[1]);
    }
}
