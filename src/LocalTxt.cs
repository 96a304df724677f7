/*
 * Sets a UI Text from GLocal using its key in Init, and refreshes it each time C.msg_relocal is
 * raised.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 用于绑定文档的的多语言
/// </summary>
public class LocalTxt : MonoBehaviour
{
    public string key;
    public UnityEngine.UI.Text txt;
    public void Init(string _key)
    {
        GMsg.Add(C.msg_relocal, ReLocal);
        key = _key;
        txt = GetComponent<Text>();
        if (txt != null)
        {
            txt.text = GLocal.Get(key);
        }
        else
        {
            // The message names the grandparent and this object to help locate the object.
            Debug.LogError("error LocalTxt script info:" + transform.parent.parent.name + "/" + name);
        }
    }

    void ReLocal()
    {
        txt.text = GLocal.Get(key);
    }
}
