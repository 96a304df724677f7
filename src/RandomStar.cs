/*
 * A twinkling star. Start picks a random sprite, a scale from 0.3 to 0.7 and a speed; Update holds
 * its rotation at (90, 0, 0) and moves alpha back and forth between 0 and 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomStar : MonoBehaviour
{
    public float smooth = 1;
    public SpriteRenderer sp;
    public List<Sprite> stars;
    public Color color;
    public Vector3 angle;
    public Transform tran_sp;
    // Use this for initialization
    void Start()
    {
        int idx = UnityEngine.Random.Range(0, stars.Count);
        sp.sprite = stars[idx];
        color = Color.white;
        smooth = UnityEngine.Random.Range(0.7f, 3);
        angle = new Vector3(90, 0, 0);
        tran_sp = sp.transform;
        tran_sp.localScale = Vector3.one * UnityEngine.Random.Range(0.3f, 0.7f);
    }

    // Update is called once per frame
    void Update()
    {
        tran_sp.eulerAngles = angle;
        // A full fade cycle lasts 2/smooth seconds, for example 1 s at smooth 2.
        color.a = Mathf.PingPong(Time.time * smooth, 1);
        sp.color = color;
    }
}
