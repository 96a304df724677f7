using System.Collections.Generic;
using Xunit;

public class FormulaTests
{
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
        var fun = GNRP.ToNRP("level*10+1");
        Assert.Equal(21f, GNRP.Calculate(fun));
        GFun.Set("level", 3);
        Assert.Equal(31f, GNRP.Calculate(fun));
    }
}
