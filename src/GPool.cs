/*
 * Registers each pool-tagged scene object's PoolObj under the object's name, calling its Init as
 * it is found. Get then hands the pools out.
 */
using System.Collections.Generic;
using UnityEngine;

public class GPool {
    static Dictionary<string, PoolObj> dic;
    public static void Init() {
        GameObject[] gos = GameObject.FindGameObjectsWithTag("pool");
        dic = new Dictionary<string, PoolObj>(gos.Length);
        for (int i = 0; i < gos.Length; i++) {
            GameObject go = gos[i];
            PoolObj com = go.GetComponent<PoolObj>();
            com.Init();
            dic[go.name] = com;
        }
    }

    public static PoolObj Get(string name) {
        if (dic.ContainsKey(name)) {
            return dic[name];
        }
        Debug.LogWarning("Can not find name:" + name);
        // An unknown name returns null after a warning.
        return null;
    }
}
