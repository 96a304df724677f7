using UnityEngine;

public class testplay : MonoBehaviour
{
    public Animator anim;
    public string name;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.B))
        {
            // Restarts the animation named by the field from time 0 on layer 0 when B is pressed.
            anim.Play(name,0,0);
        }
    }
}
