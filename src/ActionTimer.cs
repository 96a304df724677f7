/*
 * Plays a list of timed events from an action model: RunStart or RunEnd picks the list, and each
 * Update fires the next event once the accumulated time reaches that event's time.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActionTimer
{
    public bool isEnd => curEvent == null;
    ActionModel action;
    List<TimeEvent> curEvent;

    int curIdx;

    float time;

    public void RunStart(ActionModel action)
    {
        this.action = action;
        curEvent = action.start;
    }

    public void RunEnd(ActionModel action)
    {
        curEvent = action.end;
    }



    public void Update()
    {
        if(curEvent != null)
        {
            time += UnityEngine.Time.deltaTime;
            var e = curEvent[curIdx];
            // Time counts from the start of the list, not from the previous event, and at most one
            // event fires per frame.
            if(time >= e.time)
            {
                Game.RunAction(e);
                curIdx++;
                if (curIdx >= curEvent.Count)
                {
                    End();
                }
            }
        }
    }

    void End()
    {
        curEvent = null;
        time = 0;
        curIdx = 0;
    }
}
