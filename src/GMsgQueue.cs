/*
 * Holds string messages until the next Update, which passes every queued message to GMsg.Invoke.
 */
using System.Collections.Generic;

public class GMsgQueue
{
    public static Queue<string> queue = new Queue<string>(20);

    public static void Add(string msg)
    {
        queue.Enqueue(msg);
    }

    public static void Update()
    {
        if (queue.Count > 0)
        {
            // The count is read only once, so messages that handlers queue during this pass wait
            // for the next Update.
            int count = queue.Count;
            for (int i = 0; i < count; i++)
            {
                GMsg.Invoke(queue.Dequeue());
            }
        }
    }
}
