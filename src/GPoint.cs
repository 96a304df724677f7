/*
 * Indexes every GameObject tagged point by its name, so that logic code can look up spawn points.
 * Init rebuilds the table from the scene, and Clear empties it.
 */
using System.Collections.Generic;
using UnityEngine;

public class GPoint {
    public static Dictionary<string, Transform> dicpoint = new Dictionary<string, Transform>(10);
    public static void Init() {
        GameObject[] gos = GameObject.FindGameObjectsWithTag("point");
        int count = gos.Length;
        dicpoint = new Dictionary<string, Transform>(count);
        for (int i = 0; i < count; i++) {
            dicpoint[gos[i].name] = gos[i].transform;
        }
    }
    public static void Clear(){
        dicpoint.Clear();
    }
    public static Transform Find(string name) {
        // The Dictionary indexer throws KeyNotFoundException for a name that Init did not find.
        return dicpoint[name];
    }
}
