/*
 * Exercises GNRP. Start compiles each expression in test_simple, logs its tokens and value, and
 * keeps the compiled NRPFun objects. GetTime uses them to time test_count passes over every
 * expression against test_count calls to TF0.
 */
using System.Collections.Generic;
using UnityEngine;

public class T_NRP : MonoBehaviour
{
    public List<string> test_simple;

    public List<string> test_data;

    public List<NRPFun> funs;

    public int test_count;

    public int count;
    void Start()
    {
        GRef.Fields(typeof(C));

        test_data = test_simple;
        count = test_data.Count;
        funs = new List<NRPFun>(count);

        for (int i = 0; i < count; i++)
        {
            NRPFun fun = GNRP.ToNRP(test_data[i]);
            GNRP.Outprint(fun.list);
            Debug.Log(GNRP.Calculate(fun));
            funs.Add(fun);
        }
    }

    void GetTime()
    {
        Debug.Log(string.Format("times:{0} X {1}", test_count, count));
        GTest.TimerStart("NRP");
        for (int i = 0; i < test_count; i++)
        {
            for (int j = 0; j < count; j++)
            {
                GNRP.Calculate(funs[j]);
            }
        }
        long t1 = GTest.TimerStop("NRP");

        GTest.TimerStart("ProgramC#");
        for (int i = 0; i < test_count; i++)
        {
            TF0();
        }
        long t2 = GTest.TimerStop("ProgramC#");
        // Both timings are long values, so the ratio is whole-number division.
        Debug.Log(string.Format("final score:{0}", t1 / t2));
    }

    public void TF0()
    {

    }

    public void TF1()
    {

    }

}
