/*
 * Shakes its transform around the local position saved at Start. Shake sets a per-frame action
 * that picks a random x and y offset within head_shake, and Stop puts the object back at that
 * position and clears the action.
 */
using System;
using UnityEngine;

public class UIShake : MonoBehaviour
{
    public Transform tran;
    public Action action;
    public float shake_radius;
    public Vector3 offset;
    public Vector3 origin;

    private void Start()
    {
        shake_radius = C.config.head_shake;
        tran = transform;
        // The position is saved only at Start, so after the object is moved, Stop snaps it back to
        // the old spot.
        origin = tran.localPosition;
    }

    void Update()
    {
        action?.Invoke();
    }

    public void Shake()
    {
        action = () =>
        {
            // Each frame's offset is added to the saved position, not to the last one, so the
            // shake never drifts.
            offset = new Vector3(UnityEngine.Random.Range(-shake_radius, shake_radius),
                UnityEngine.Random.Range(-shake_radius, shake_radius), 0);
            tran.localPosition = origin + offset;
        };
    }

    public void Stop()
    {
        tran.localPosition = origin;
        action = null;
    }
}
