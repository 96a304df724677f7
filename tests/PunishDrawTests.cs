/*
 * Runs the punishment draw in this process 200 times against fixed data of three categories with
 * two entries each. Every draw must give three distinct keys that index into the data, and a
 * selected index among the three.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

[Collection("game statics")]
public class PunishDrawTests
{
    [Fact]
    public void EveryDrawGivesDistinctKeysOfTheDataCategories()
    {
        Game.data = new GameData { punish = new Punish { select_num = 3, probability = new List<float> { 0.5f, 0.3f, 0.2f }, info = new List<int> { 2, 2, 2 } } };
        // The list starts with three slots, one for each key the draw is checked to fill.
        Game.punishList = new List<string> { "", "", "" };
        for (int n = 0; n < 200; n++)
        {
            Game.CaculatePunish();
            Assert.Equal(3, Game.punishList.Distinct().Count());
            // Each key is a category digit 0 to 2 followed by an entry digit 0 or 1, which matches
            // info of 2 entries per category.
            Assert.All(Game.punishList, k => Assert.Matches("^[0-2][0-1]$", k));
            Assert.InRange(Game.select_punish, 0, 2);
        }
    }
}
