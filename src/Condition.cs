/*
 * Compares two attribute values named in a three-token rule string such as "a >= b".
 */
using System;

public class Condition
{
    public string key1;
    public string sign;
    public string key2;


    public Condition(string str)
    {
        // The string needs single spaces and at least three tokens, and both sides are keys read
        // through GAttri, not literal numbers.
        string[] strs = str.Split(' ');
        key1 = strs[0];
        sign = strs[1];
        key2 = strs[2];
    }

    public bool IsTrue()
    {
        float v1 = KValue(key1);
        float v2 = KValue(key2);



        switch (sign)
        {
            case ">":
                return v1 > v2;
            case "=":
                // This is exact float equality.
                return v1 == v2;
            case "<":
                return v1 < v2;
            case ">=":
                return v1 >= v2;
            case "<=":
                return v1 <= v2;
        }

        throw new ArgumentOutOfRangeException("sign");
    }

    public float KValue(string key)
    {
        // The value goes through text first, so float.Parse uses the current culture.
        return float.Parse((GAttri.Get(key).ToString()));
    }
}
