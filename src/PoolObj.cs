/*
 * Keeps a queue of copies of its first child. Init queues that child and hooks CreatePool into the
 * per-frame action, which adds one new copy each frame until count is reached. Dequeue hands out a
 * queued item, or makes a fresh copy when the queue is empty. Enqueue returns an item and ignores
 * one that is already queued.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PoolObj : MonoBehaviour {
    public int count;
    public Action action;
    public int idx;
    public Transform tranchild;
    public Queue<Transform> queue;
    public void Init() {
        queue = new Queue<Transform>(count);
        tranchild = transform.GetChild(0);

        Enqueue(tranchild);
        idx++;
        action += CreatePool;
    }

    void CreatePool() {
        // It unsubscribes when idx reaches count, so the pool ends up holding count items.
        if (idx >= count) {
            action -= CreatePool;
            return;
        }
        Transform tf = Create();
        queue.Enqueue(tf);
        idx++;
    }

    public Transform Create() {
        return GRes.Inst(tranchild.gameObject, transform, Vector3.one * -100).transform;
    }

    public void Enqueue(Transform car) {
        if (!queue.Contains(car)) {
            queue.Enqueue(car);
        }
    }

    public Transform Dequeue() {
        if (queue.Count > 0) {
            return queue.Dequeue();
        }
        return Create();
    }

    public void Update() {
        if (action != null) {
            action();
        }
    }

}
