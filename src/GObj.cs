/*
 * Spreads object destruction over frames. Destroy hides an object at once and queues it, and each
 * Update destroys at most one queued object.
 */
using System.Collections.Generic;
using UnityEngine;

public class GObj
{
    public static Queue<GameObject> queue = new Queue<GameObject>(20);

    public static void Destroy(GameObject obj)
    {
        // Hiding the object first makes it vanish this frame, even though it is destroyed later.
        obj.SetActive(false);
        queue.Enqueue(obj);
    }

    public static void Update()
    {
        if (queue.Count > 0)
        {
            UnityEngine.Object.Destroy(queue.Dequeue());
        }
    }
}
