using UnityEngine;

public class TestTransfrom : MonoBehaviour
{
    public Transform tran;

    void Start()
    {
        // A Transform enumerates its direct children only.
        foreach (var l in tran)
        {
            Debug.Log(((Transform) l).name);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
