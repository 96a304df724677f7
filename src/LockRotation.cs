using UnityEngine;
using UnityEngine.UI;

//旋转锁定,始终保持沿 x 轴 旋转90°
public class LockRotation : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Sets the world rotation every frame, so parent rotation never tilts this object.
        transform.eulerAngles = new Vector3(90, 0, 0);
    }
}
