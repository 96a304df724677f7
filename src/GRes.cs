/*
 * Thin wrappers over Resources.Load and Object.Instantiate. They load by a path under a Resources
 * folder and create instances with a position, Euler angles and an optional parent.
 */
using UnityEngine;

public class GRes
{
    public static T Load<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }

    public static GameObject Inst(string path, Vector3 pos = default(Vector3), Vector3 angle = default(Vector3), Transform root = null)
    {
        var obj = Resources.Load(path);
        // The angle is in degrees and is turned into a rotation by Quaternion.Euler. The result is
        // null when the loaded asset is not a GameObject.
        return Object.Instantiate(obj, pos, Quaternion.Euler(angle), root) as GameObject;
    }

    public static T Inst<T>(string path, Vector3 pos = default(Vector3), Vector3 angle = default(Vector3), Transform root = null) where T : Component
    {
        return (Object.Instantiate(Resources.Load(path), pos, Quaternion.Euler(angle), root) as GameObject).GetComponent<T>();
    }

    /// <summary>
    /// Clones an existing object with no rotation, then sets its local z to 0, whatever z pos gave.
    /// </summary>
    public static GameObject Inst(Object obj, Transform root = null, Vector3 pos = default(Vector3))
    {
        var o = Object.Instantiate(obj, pos, Quaternion.identity, root) as GameObject;
        o.SetLocalZ(0f);
        return o;
    }
}
