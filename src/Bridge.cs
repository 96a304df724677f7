/*
 * Default bridge: Init logs, Send and Call do nothing, and the platform bridges override them.
 */
using UnityEngine;

public class Bridge : IBridge
{
    public virtual void Init()
    {
        Debug.Log("init bridge.");
    }
    public virtual void Send(string data) { }
    public virtual void Call(string data) { }
}
