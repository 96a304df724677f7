/*
 * Start caches the rigidbody, creates the two-slot hitList and calls Reset. Reset stops all
 * motion, moves the ball to the world origin and sets both slots to -1. Reset depends on hitList,
 * so it can only run after Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class FootBall : MonoBehaviour
{
    public List<int> hitList;

    public Rigidbody rigid;

    private void Start() {
        rigid = GetComponent<Rigidbody>();
        hitList = new List<int>(){ -1,-1,};
        Reset();
    }

    public void Reset() {
        rigid.velocity = Vector3.zero;
        rigid.angularVelocity = Vector3.zero;
        rigid.position = Vector3.zero;
        hitList[0] = -1;
        hitList[1] = -1;
    }

}
