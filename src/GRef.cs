/*
 * Reflection helpers that create an object from a type name, call a static Init by type name, and
 * log a type's public static fields.
 */
using System;
using System.Reflection;
using UnityEngine;

public class GRef
{
    public static T Inst<T>(string fullName)
    {
        Type t = Type.GetType(fullName);
        // Passing true allows a non-public parameterless constructor.
        return (T)Activator.CreateInstance(t, true);
    }

    public static void Do(string fullname)
    {
        // The method is invoked with no target and no arguments, so Init must be static and take
        // no parameters.
        Type.GetType(fullname).GetMethod("Init").Invoke(null, null);
    }

    public static void Fields(Type type)
    {
        // Only static fields have a value without an instance.
        var fields = type.GetFields(BindingFlags.Public | BindingFlags.Static);
        foreach (var field in fields)
        {
            Debug.Log(string.Format("name:{0} value:{1}", field.Name, field.GetValue(null)));
        }
    }
}
