/*
 * Tests the named message hub GMsg and its generic forms in this process. Listeners added under a
 * name are heard on each Invoke until removed, and arguments reach only listeners added with the
 * same type parameters.
 */
using System.Collections.Generic;
using Xunit;

public class MessageTests
{
    [Fact]
    public void EveryListenerAddedHearsAndNoneRemoved()
    {
        var heard = new List<string>();
        Callback a = () => heard.Add("a");
        Callback b = () => heard.Add("b");
        GMsg.Add("test_msg", a);
        GMsg.Add("test_msg", b);
        GMsg.Invoke("test_msg");
        GMsg.Remove("test_msg", a);
        GMsg.Invoke("test_msg");
        GMsg.Remove("test_msg", b);
        GMsg.Invoke("test_msg");
        // Three invokes give a, b, b: both listeners hear the first, only b hears the second after
        // a is removed, and none hears the third.
        Assert.Equal(new[] { "a", "b", "b" }, heard);
    }

    [Fact]
    public void ArgumentsReachOnlyListenersOfTheirTypes()
    {
        var got = new List<string>();
        Callback<int> one = n => got.Add("int " + n);
        Callback<int, string> two = (n, s) => got.Add(s + n);
        GMsg<int>.Add("test_args", one);
        GMsg<int, string>.Add("test_args", two);
        GMsg<int>.Invoke("test_args", 4);
        GMsg<int, string>.Invoke("test_args", 5, "pair ");
        GMsg<int>.Remove("test_args", one);
        GMsg<int>.Invoke("test_args", 6);
        Assert.Equal(new[] { "int 4", "pair 5" }, got);
    }
}
