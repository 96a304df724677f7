/*
 * String-keyed event hub built on multicast delegates. GMsg handles callbacks with no argument,
 * and GMsg<T> has a separate table for each argument type T, so GMsg<int> and GMsg<string> never
 * share events. Add combines a handler into the delegate for its event, and Remove subtracts it.
 * Invoke calls every handler at once on the calling thread. Add and Remove lock the table, but
 * Invoke does not.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


//信使
public static class GMsg
{
    #region GMsg
    //事件字典，存储事件类型和对应的委托
    private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    //添加监听者
    public static void Add(string eventType, Callback handler)
    {
        lock (eventTable)
        {
            if (!eventTable.ContainsKey(eventType)) { eventTable.Add(eventType, null); }
            // Adding the same handler twice makes it run twice for each Invoke.
            eventTable[eventType] = (Callback)eventTable[eventType] + handler;
        }
    }

    //删除监听者
    public static void Remove(string eventType, Callback handler)
    {
        lock (eventTable)
        {
            if (eventTable.ContainsKey(eventType))
            {
                eventTable[eventType] = (Callback)eventTable[eventType] - handler;
                // The key is dropped once its last handler is removed, so the table keeps no empty
                // events.
                if (eventTable[eventType] == null) { eventTable.Remove(eventType); }
            }
        }
    }

    //通知监听者（分发事件）
    public static void Invoke(string eventType)
    {
        Delegate tValue;
        if (eventTable.TryGetValue(eventType, out tValue))
        {
            // Delegates are immutable, so handlers added or removed during this call take effect
            // only from the next Invoke.
            Callback callback = tValue as Callback;
            // An event with no listeners does nothing and reports no error.
            if (callback != null) { callback(); }
        }
    }
    #endregion
}

//带参数信使类
public static class GMsg<T>
{
    #region GMsg

    //事件字典，存储事件类型和对应的委托
    private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    //添加监听者
    public static void Add(string eventType, Callback<T> handler)
    {
        lock (eventTable)
        {
            if (!eventTable.ContainsKey(eventType)) { eventTable.Add(eventType, null); }
            // Same rules as the argument-free version: duplicates run twice and the events are
            // kept per T.
            eventTable[eventType] = (Callback<T>)eventTable[eventType] + handler;
        }
    }

    //删除监听者
    public static void Remove(string eventType, Callback<T> handler)
    {
        lock (eventTable)
        {
            if (eventTable.ContainsKey(eventType))
            {
                eventTable[eventType] = (Callback<T>)eventTable[eventType] - handler;
                if (eventTable[eventType] == null) { eventTable.Remove(eventType); }
            }
        }
    }

    //通知监听者（分发事件）
    public static void Invoke(string eventType, T arg1)
    {
        Delegate tValue;
        if (eventTable.TryGetValue(eventType, out tValue))
        {
            Callback<T> callback = tValue as Callback<T>;
            // The one argument is passed unchanged to every handler in the chain.
            if (callback != null) { callback(arg1); }
        }
    }
    #endregion
}
