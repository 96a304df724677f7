/*
 * Checks formula conversion and evaluation: precedence, brackets, left-to-right grouping, decimals
 * under another culture, parameters read at each evaluation, and the data's named formulas until
 * clear_game_data is sent.
 */
using System.Collections.Generic;
using System.Globalization;
using Xunit;

[Collection("game statics")]
public class FormulaTests
{
    /// <summary>
    /// Converts with ToNRP and evaluates the result in one step.
    /// </summary>
    static float Calc(string formula) => GNRP.Calculate(GNRP.ToNRP(formula));

    [Fact]
    public void MultiplicationAndDivisionBindBeforeAdditionAndBracketsFirst()
    {
        Assert.Equal(7f, Calc("1+2*3"));
        Assert.Equal(9f, Calc("(1+2)*3"));
        Assert.Equal(5f, Calc("1+8/2"));
        Assert.Equal(2f, Calc("((1+3))/2"));
    }

    [Fact]
    public void ParametersAreReadAtEachEvaluation()
    {
        GFun.dic = new Dictionary<string, float>();
        GFun.Set("level", 2);
        // Converted once and evaluated before and after level changes: 2*10+1 is 21, then 3*10+1
        // is 31.
        var fun = GNRP.ToNRP("level*10+1");
        Assert.Equal(21f, GNRP.Calculate(fun));
        GFun.Set("level", 3);
        Assert.Equal(31f, GNRP.Calculate(fun));
    }

    [Fact]
    public void EqualPrecedenceGroupsLeftToRight()
    {
        // Grouping from the left gives (6-2)-1 = 3 and (8/2)/2 = 2; grouping from the right would
        // give 5 and 8.
        Assert.Equal(3f, Calc("6-2-1"));
        Assert.Equal(2f, Calc("8/2/2"));
    }

    [Fact]
    public void DecimalsReadTheSameOnADeviceWithADecimalComma()
    {
        var culture = CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma, so a culture-bound parse would misread 0.5; the
        // finally block restores the culture for later tests.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal(1f, Calc("0.5*2"));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void AnUnmatchedBracketFails()
    {
        // An extra closing bracket fails while converting; a missing one fails only when
        // evaluating.
        Assert.Throws<System.InvalidOperationException>(() => GNRP.ToNRP("1+2)"));
        Assert.Throws<System.InvalidOperationException>(() => GNRP.Calculate(GNRP.ToNRP("(1+2")));
    }

    [Fact]
    public void TheDatasFormulasComputeWithTheirParametersUntilTheGameDataIsCleared()
    {
        Game.data = GJson.FromRes<GameData>(C.path_game_data);
        GFun.Init();
        // With n at 20 the two formulas give 0.8 and 4; after clear_game_data the move speed falls
        // to 0.
        GFun.Set("n", 20);
        Assert.Equal(0.8f, GFun.Calculate("fun_whack_min_time"), 4);
        Assert.Equal(4f, GFun.Calculate("fun_move_speed"), 4);
        GMsg.Invoke("clear_game_data");
        Assert.Equal(0f, GFun.Calculate("fun_move_speed"));
    }
}
