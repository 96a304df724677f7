/*
 * Turns a click on a hole into a "click_hole" message carrying the hole's index, and moves a hole
 * that holds a second child to a random spot.
 */
using UnityEngine;

public class ColliderClick : MonoBehaviour
{
    public int idx;
    
    public Rigidbody2D rigid;
    // Use this for initialization
    void Start()
    {
        // The name must be an integer such as "3"; otherwise int.Parse throws.
        idx = int.Parse(name);
        rigid = GetComponent<Rigidbody2D>();
    }

    void OnMouseDown()
    {
        GMsg<int>.Invoke("click_hole", idx);

        if(transform.childCount > 1)
        {
            rigid.position = (Vector2)new Vector3(UnityEngine.Random.Range(-4, 4), UnityEngine.Random.Range(-15,-10), 0);
        }
        
    }
}
