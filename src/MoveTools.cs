/*
 * Compiles infix arithmetic text into reverse Polish order and evaluates it. ToNRP splits the text
 * into number, name and operator tokens, reorders them with an operator stack and wraps the result
 * in an NRPFun that carries its own value stack. Calculate walks that list, pushing values and
 * applying each operator to the top two. Name tokens are looked up through GFun.Get at every
 * evaluation, so one compiled NRPFun can be reused as those values change.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using System;

public class GNRP
{
    /// <summary>
    /// The first argument is the right operand and the second the left, matching the pop order in
    /// Calculate.
    /// </summary>
    public delegate float NRPCall(float a, float b);

    public static List<char> StrOp = new List<char>()
    {
        '+',
        '-',
        '*',
        '/',
        '(',
        ')'
    };

    /// <summary>
    /// Maps each binary operator to its lambda in calls; parentheses have no entry.
    /// </summary>
    public static Dictionary<string, int> idxDic = new Dictionary<string, int>()
    {
        {"+",0},
        {"-",1},
        {"*",2},
        {"/",3},
    };

    public static List<string> symbels = new List<string>()
    {
        "+",
        "-",
        "*",
        "/"
    };


    /// <summary>
    /// The reversed order gives left op right: for "8-3", a is 3 and b is 8, so the result is 5.
    /// </summary>
    public static List<NRPCall> calls = new List<NRPCall>()
    {
        (a, b) => {return b + a;},
        (a, b) => {return b - a;},
        (a, b) => {return b * a;},
        (a, b) => {return b / a;},
    };

    /// <summary>
    /// Shared scratch buffer for token text; ToNRP clears it after each token and at the end.
    /// </summary>
    public static StringBuilder strCache = new StringBuilder(10);

    /// <summary>
    /// Higher binds tighter; parentheses and operands get 0.
    /// </summary>
    public static int Priority(string str)
    {
        if (str == "+" || str == "-")
        {
            return 1;
        }
        if (str == "*" || str == "/")
        {
            return 2;
        }
        return 0;
    }

    /// <summary>
    /// 字符串计算表达式转逆波兰
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static NRPFun ToNRP(string str)
    {
        List<NRPItem> items = new List<NRPItem>(10);
        int length = str.Length;

        StringBuilder builder = strCache;

        // Any character other than an operator or parenthesis, spaces included, is added to the
        // current token, which ends at the next operator. "12*(x+1)" gives 12, *, (, x, +, 1, ).
        for (int i = 0; i < length; i++)
        {
            char c = str[i];
            if (!StrOp.Contains(c))
            {
                builder.Append(c);
            }
            else
            {
                if (builder.Length > 0)
                {
                    items.Add(new NRPItem(builder.ToString()));
                }

                items.Add(new NRPItem(string.Format("{0}", c)));
                builder.Clear();
            }
        }
        if (builder.Length > 0)
        {
            items.Add(new NRPItem(builder.ToString()));
        }
        strCache.Clear();

        length = items.Count;

        List<NRPItem> rpnList = new List<NRPItem>(length);
        Stack<NRPItem> opStack = new Stack<NRPItem>(length);

        for (int i = 0; i < length; i++)
        {
            NRPItem item = items[i];

            if (item.m_enum != NRPEnum.op)
            {
                rpnList.Add(item);
            }
            else
            {
                if (item.str == "(")
                {
                    opStack.Push(item);
                }
                else if (item.str == ")")
                {
                    // Pops operators back to the matching "("; the parentheses themselves never
                    // reach the output. Without a matching "(" the stack empties and Pop throws.
                    while (true)
                    {
                        NRPItem item2 = opStack.Pop();
                        if (item2.str == "(")
                        {
                            break;
                        }

                        rpnList.Add(item2);
                    }
                }
                else
                {
                    while (true)
                    {
                        // An operator is pushed only when it outranks the top, so equal priorities
                        // pop first and work left to right: "6-2-1" becomes 6 2 - 1 -, which is 3,
                        // and "2+3*4" becomes 2 3 4 * +.
                        if (opStack.Count == 0 || opStack.Peek().str == "(" || item.priority > opStack.Peek().priority)
                        {
                            opStack.Push(item);
                            break;
                        }

                        rpnList.Add(opStack.Pop());
                    }
                }
            }
        }

        while (opStack.Count > 0) //输出剩余的符号
        {
            rpnList.Add(opStack.Pop());
        }
        return new NRPFun(rpnList);
    }


    public static float Calculate(NRPFun fun)
    {
        List<NRPItem> ls = fun.list;
        Stack<float> numStack = fun.stack;

        for (int i = 0, c = fun.list.Count; i < c; i++)
        {
            NRPItem item = ls[i];

            if (item.m_enum == NRPEnum.op)
            {
                // The right operand was pushed last, so it comes off first.
                float a = numStack.Pop();
                float b = numStack.Pop();
                float res = calls[item.funIdx](a, b);
                numStack.Push(res);
            }
            else if (item.m_enum == NRPEnum.variable)
            {
                // Name tokens are read at this moment, so the current value is used.
                numStack.Push(item.Value);
            }
            else
            {
                numStack.Push(item.value);
            }
        }
        // For a well-formed list one value is left, and popping it empties the stack for the next
        // call.
        return numStack.Pop();
    }


    public static void Outprint(List<NRPItem> data)
    {
        string str = "";
        for (int i = 0, c = data.Count; i < c; i++)
        {
            str += " " + data[i].str;
        }
        Debug.Log(str);
    }

    /// <summary>
    /// Listing the items pops them, so the stack is empty afterwards.
    /// </summary>
    public static void Outstack(Stack<NRPItem> data)
    {
        string str = "";
        for (int i = 0, c = data.Count; i < c; i++)
        {
            str += " " + data.Pop().str;
        }
        Debug.Log(str);
    }
}

[Serializable]
public class NRPFun
{
    /// <summary>
    /// Tokens in reverse Polish order, as built by ToNRP.
    /// </summary>
    public List<NRPItem> list;
    /// <summary>
    /// Reused by every Calculate call on this object.
    /// </summary>
    public Stack<float> stack;

    public NRPFun(List<NRPItem> ls)
    {
        this.list = ls;
        this.stack = new Stack<float>(ls.Count);
    }
}

[Serializable]
public class NRPItem
{
    public NRPEnum m_enum;
    public float value;

    public float Value
    {
        get
        {
            return GFun.Get(str);
        }
    }
    public string str;

    public int priority;

    /// <summary>
    /// Left at 0 for parentheses and operands; only operators use it.
    /// </summary>
    public int funIdx;

    public NRPItem(string _str)
    {
        this.str = _str;
        priority = GNRP.Priority(str);

        if (this.str.Length == 1 && GNRP.StrOp.Contains(str[0]))
        {
            this.m_enum = NRPEnum.op;
            if (GNRP.idxDic.ContainsKey(str))
            {
                funIdx = GNRP.idxDic[str];
            }
        }
        else
        {
            // Whatever does not parse as a float is treated as a variable name; numbers use a
            // decimal point whatever the device's locale.
            if (float.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                this.m_enum = NRPEnum.number;
            }
            else
            {
                this.m_enum = NRPEnum.variable;
            }
        }

    }

}
