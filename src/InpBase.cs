/*
 * When editing ends, raises a message carrying the field's sibling index and the entered text.
 */
using UnityEngine.UI;

public class InpBase : HudComBase
{
    public InputField inp;

    public string msg_change;
    
    public int idx;
    public override void Init()
    {
        base.Init();
        inp = GetComponent<InputField>();
        // An object named "age" sends "msg_age_change".
        msg_change = "msg_" + name + "_change";
        idx = transform.GetSiblingIndex();

        inp.onEndEdit.AddListener((string info) =>
        {
            GMsg<(int, string)>.Invoke(msg_change, (idx, info));
        });
    }
}
