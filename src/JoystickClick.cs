/*
 * A colored tap button whose click sends "click_<index>", the message that ActionMove.Jump listens
 * to for the player with that index.
 */
using UnityEngine;
using UnityEngine.UI;

public class JoystickClick : MonoBehaviour {
    public int index;
    public Image img;
    void Awake()
    {
        img = GetComponent<Image>();
        this.BindClick(() => { GMsg.Invoke(string.Format("click_{0}", index)); }); 
        SetColor();
    }


    void SetColor()
    {
        img.color = C.colors[index];
    }

    void OnEnable()
    {
        
    }


}
