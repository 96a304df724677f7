using UnityEngine;

public class TestTransfrom : MonoBehaviour
{
    public Transform tran;

    void Start()
    {
        // A Transform enumerates its direct children only.
        foreach (Transform child in tran)
        {
            Debug.Log(child.name);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
