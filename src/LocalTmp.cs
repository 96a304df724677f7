/*
 * Sets a TextMeshPro label from GLocal using its key in Init, and again each time C.msg_relocal is
 * raised.
 */
using UnityEngine;
using TMPro;

/// <summary>
/// 用于绑定TMPro的的多语言
/// </summary>
public class LocalTmp : MonoBehaviour
{
    public string key;
    public TextMeshProUGUI tmp;
    public void Init(string _key)
    {
        key = _key;
        // The listener is registered before tmp is read, so Init must finish before the first
        // language change.
        GMsg.Add(C.msg_relocal, ReLocal);
        tmp = GetComponent<TextMeshProUGUI>();
        tmp.text = GLocal.Get(key);
    }

    void ReLocal()
    {
        tmp.text = GLocal.Get(key);
    }
}
