/*
 * Runs the whack-a-mole board. Update calls whatever action holds: first AutoCreateHole, once per
 * frame, until count holes exist, then OutHole. OutHole waits for GameFlow.startgame and, at
 * random intervals, clears the board and pops heads of active players into free holes. selectHead
 * runs parallel to holeList and holds each hole's player index, or -1. Clear, Next and OnClickHole
 * all use it, and OnClickHole gets the hole index that ColliderClick parses from the name given
 * here. When the summed intervals pass whack_total_time, OutHole sends "over".
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class HoleAi : MonoBehaviour
{
    public GameObject objHole;
    public int min;
    public int max;
    public float min_size;
    public float max_size;
    public int count;
    public List<GameObject> holeList;
    public Action action;
    List<int> shead = new List<int>();
    public int headCount;
    public float out_time;
    public int idx;
    public List<int> selectHead;
    
    public PoolObj poolhead;

    public float totalTime;
    // Use this for initialization
    void Start()
    {
        GPool.Init();
        poolhead = GPool.Get("pool_head");
        objHole = transform.GetChild(0).gameObject;
        // The int overload excludes max, so min 5 and max 8 give 5 to 7 holes.
        count = UnityEngine.Random.Range(min, max);
        holeList = new List<GameObject>(count);
        action = AutoCreateHole;

        selectHead = new List<int>(count);
        for (int i = 0; i < count; i++)
        {
            selectHead.Add(-1);
        }

        // Only active players among the first headCount indices can appear; Next draws from this
        // list.
        for(int i = 0; i < headCount; i++)
        {
            if(GData.GetPlayer(i).active)
            {
                shead.Add(i);
            }
        }

        GMsg<int>.Add("click_hole", OnClickHole);
    }

    void OnDestroy()
    {
        GMsg<int>.Remove("click_hole", OnClickHole);
    }

    // Update is called once per frame
    void Update()
    {
        if (action != null)
        {
            action();
        }
    }

    void AutoCreateHole()
    {
        GameObject objHole_copy = GRes.Inst(objHole, transform);
        objHole_copy.AddComponent<ColliderClick>();
        // The name is the index into holeList and selectHead, and ColliderClick reads it back.
        objHole_copy.name = string.Format("{0}", idx);
        idx++;
        // Integer bounds make y one of -15 to -11, while x is any float from -2 to 2.
        Vector3 offset = new Vector3(UnityEngine.Random.Range(-2f, 2f), UnityEngine.Random.Range(-15, -10), 0);
        offset.z = 0;
        objHole_copy.transform.position = this.transform.position + offset;
        float size = UnityEngine.Random.Range(min_size, max_size);
        Vector3 scale = Vector3.one * size;
        scale.z = 1;
        objHole_copy.transform.localScale = scale;
        holeList.Add(objHole_copy);
        if (idx >= count)
        {
            action = OutHole;
        }
    }

    void OutHole()
    {
        if(!GameFlow.startgame)
        {
            return;
        }

        out_time -= Time.deltaTime;
        if (out_time < 0)
        {
            Clear();
            // totalTime sums every interval drawn so far and is checked before the next one is
            // drawn, so the last interval can end past whack_total_time.
            if(totalTime > C.config.whack_total_time)
            {
                action = null;
                GMsg.Invoke("over");
                return;
            }
            // The formulas read "n" as the elapsed schedule time, so intervals and head counts can
            // change as the round goes on.
            GFun.Set("n", totalTime);
            float min_time = GFun.Calculate("fun_whack_min_time");
            float max_time = GFun.Calculate("fun_whack_max_time");
            out_time = UnityEngine.Random.Range(min_time, max_time);
            totalTime += out_time;
            float num = UnityEngine.Random.Range(GFun.Calculate("fun_whack_min_num"), GFun.Calculate("fun_whack_max_num"));
            // num is a float, so 2.3 runs Next three times (i = 0, 1, 2).
            for (int i = 0; i < num; i++)
            {
                Next();
            }
        }
    }

    void Clear()
    {
        for(int i = 0; i < count; i ++)
        {
            if(selectHead[i] != -1)
            {
                // Child 1 is the head placed by Next; the entry is reset even when that child is
                // absent.
                if(holeList[i].transform.childCount > 1)
                {
                    Transform tran = holeList[i].transform.GetChild(1);
                    // The head is moved to (1000, 1000, 1000) and placed beside the holes before
                    // it goes back to the pool.
                    tran.position = Vector3.one * 1000;
                    tran.transform.SetParent(holeList[i].transform.parent);
                    poolhead.Enqueue(tran);
                }
                selectHead[i] = -1;
            }
        }
    }

    void Next()
    {
        int gap = 5;
        int hole_idx = -1;
        // Up to five random picks look for an empty hole; if all of them land on occupied holes,
        // no head appears, so a burst can show fewer than num heads.
        for(int i = 0; i < gap; i++)
        {
            int idx = UnityEngine.Random.Range(0, count);
            if(selectHead[idx] == -1)
            {
                hole_idx = idx;
                break;
            }
        }
        if(hole_idx == -1)
        {
            return;
        }

        int head_idx = shead[UnityEngine.Random.Range(0, shead.Count)];
        selectHead[hole_idx] = head_idx;

        PlayerModel md = GData.GetPlayer(head_idx);
        Spine.Unity.SkeletonAnimation skAni = poolhead.Dequeue().GetComponent<Spine.Unity.SkeletonAnimation>();
        GSpine.Play(skAni, md.head, "idle01");
        skAni.transform.SetParent(holeList[hole_idx].transform);
        skAni.transform.localScale = Vector3.one * 0.5f;
        skAni.transform.localPosition = new Vector3(0, 0, -0.2f);

        GSound.play("sfx_hamster_hit");
    }

    void OnClickHole(int id)
    {
        // A whacked head scores once: it goes back to the pool and the hole is empty, as in Clear.
        if(selectHead[id] != -1)
        {
            // The score message carries the player index stored for this hole, not the hole index.
            GMsg<int>.Invoke("addscore", selectHead[id]);
            Transform tran = holeList[id].transform.GetChild(1);
            GFx.Play("pool_tap", tran.position);
            GSound.play("sfx_hamster_break");
            tran.position = Vector3.one * 1000;
            tran.SetParent(holeList[id].transform.parent);
            poolhead.Enqueue(tran);
            selectHead[id] = -1;
        }
    }
}
