/*
 * Spawns one actor for each active player slot at its point_ anchor and adds the head's tail
 * effect when one exists. It returns only the actors it spawned, so their positions in the list
 * can differ from slot numbers, while each actor keeps its slot in index.
 */
using System.Collections.Generic;
using UnityEngine;

public class GActor
{
    public static List<Actor> Add()
    {
        List<Actor> actors = new List<Actor>(C.config.total_player);
        int total = C.config.total_player;
        for (int i = 0; i < total; i++)
        {
            PlayerModel pdata = GData.data.players[i];
            if (pdata.active)
            {
                Transform tran = GPoint.Find($"point_{pdata.index}");
                GameObject obj = GRes.Inst($"obj/actor", Vector3.zero, Vector3.zero, tran);

                Actor actor = obj.AddComponent<Actor>();
                //添加尾巴
                string tailname = GData.GetTail(pdata.head);
                Debug.Log(string.Format("{0} {1}", pdata.head, tailname));

                // A null or empty tail name means no effect; otherwise the effect sits at the
                // actor's origin at half scale.
                if (!string.IsNullOrEmpty(tailname))
                {
                    GameObject fx = GRes.Inst($"fx/{tailname}", Vector3.zero, Vector3.zero, obj.transform);
                    fx.transform.localPosition = Vector3.zero;
                    fx.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                actor.Init(pdata, i);
                actors.Add(actor);
            }
        }
        return actors;
    }
}
