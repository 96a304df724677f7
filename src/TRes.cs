/*
 * At start, loads every asset under the Resources path ui/ and logs each one.
 */
using UnityEngine;

public class TRes : MonoBehaviour
{
    void Start()
    {
        var objs = Resources.LoadAll("ui/");
        foreach (var item in objs)
        {
            Debug.Log(item);
        }
    }

    void Update()
    {
    }
}
