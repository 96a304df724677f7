/*
 * Keeps event tables for callbacks with two and three arguments, keyed by event name. Each set of
 * type arguments has its own static table, so a handler added under GMsg<int, string> is never
 * reached through GMsg<string, int>. Add and Remove combine delegates while holding a lock on the
 * table, but Invoke reads the table without that lock.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GMsg<T, U>
{
    /// <summary>
    /// Maps an event name to a multicast delegate. Remove deletes any entry whose delegate becomes
    /// null.
    /// </summary>
    private static Dictionary<string, System.Delegate> eventTable = new Dictionary<string, System.Delegate>();

    public static void Add(string eventType, Callback<T, U> handler)
    {
        lock (eventTable)
        {
            // The null placeholder lets the first handler be combined, since combining null with a
            // handler gives that handler.
            if (!eventTable.ContainsKey(eventType)) { eventTable.Add(eventType, null); }
            // Adding the same handler twice makes it run twice on each Invoke.
            eventTable[eventType] = (Callback<T, U>)eventTable[eventType] + handler;
        }
    }

    public static void Remove(string eventType, Callback<T, U> handler)
    {
        lock (eventTable)
        {
            if (eventTable.ContainsKey(eventType))
            {
                // Removing takes out the last matching handler. Removing a handler that is not
                // there leaves the delegate unchanged.
                eventTable[eventType] = (Callback<T, U>)eventTable[eventType] - handler;

                if (eventTable[eventType] == null) { eventTable.Remove(eventType); }
            }
        }
    }

    public static void Invoke(string eventType, T arg1, U arg2)
    {
        // An event name that is not registered does nothing.
        if (eventTable.TryGetValue(eventType, out var temp))
        {
            var d = (Callback<T, U>)temp;
            // Handlers run in the order they were added, and an exception in one stops the rest.
            d?.Invoke(arg1, arg2);
        }
    }
}

/// <summary>
/// Works the same as the two-argument form, with a third argument.
/// </summary>
public static class GMsg<T, U, V>
{
    private static Dictionary<string, System.Delegate> eventTable = new Dictionary<string, System.Delegate>();

    public static void Add(string eventType, Callback<T, U, V> handler)
    {
        lock (eventTable)
        {
            if (!eventTable.ContainsKey(eventType)) { eventTable.Add(eventType, null); }
            eventTable[eventType] = (Callback<T, U, V>)eventTable[eventType] + handler;
        }
    }

    public static void Remove(string eventType, Callback<T, U, V> handler)
    {
        lock (eventTable)
        {
            if (eventTable.ContainsKey(eventType))
            {
                eventTable[eventType] = (Callback<T, U, V>)eventTable[eventType] - handler;

                if (eventTable[eventType] == null) { eventTable.Remove(eventType); }
            }
        }
    }

    public static void Invoke(string eventType, T arg1, U arg2, V arg3)
    {
        if (eventTable.TryGetValue(eventType, out var temp))
        {
            var d = (Callback<T, U, V>)temp;
            d?.Invoke(arg1, arg2, arg3);
        }
    }
}
