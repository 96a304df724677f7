using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 用于绑定图片的的多语言
/// </summary>
public class LocalImg : MonoBehaviour
{
    public string key;
    public Image local;
    // Start is called before the first frame update
    void Start()
    {
        local = GetComponent<Image>();
        if (local != null)
        {
            // Only an object with an Image listens for language changes.
            GMsg.Add(C.msg_relocal, ReLocal);
            local.sprite = GLocal.GetImg(key);
        }
        else
        {
            // The log reads the grandparent's name, so this object needs at least two parents.
            Debug.LogError("error LocalImg script info:" + transform.parent.parent.name + "/" + name);
        }
    }

    void ReLocal()
    {
        local.sprite = GLocal.GetImg(key);
    }
}
