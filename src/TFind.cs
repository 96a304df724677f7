/*
 * At start, walks to the first child, then its "content" child, then that child's first child.
 */
using UnityEngine;

public class TFind : MonoBehaviour
{
    void Start()
    {
        var tran = transform.GetChild(0).Find("content").GetChild(0).gameObject;
    }

    void Update()
    {
    }
}
