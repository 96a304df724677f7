using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 拓展功能类
/// </summary>
public static class GClass
{
    /// <summary>
    /// 通过进入对象的组件，获取其子对象，赋予组件播放器播放声音事件并监听功能事件
    /// </summary>
    /// <param name="component">进入对象的组件</param>
    /// <param name="name">对象名</param>
    /// <param name="action">监听事件方法</param>
    public static void BindClick(this MonoBehaviour component, string name, UnityEngine.Events.UnityAction action)
    {
        //transform子物体中 寻找对象名 组件类型按钮
        component.transform
              .Find(name)
              .GetComponent<Button>()
              .onClick
              .AddListener(() =>
              {
                  // The click sound plays before the action, for every button bound this way.
                  GSound.play(C.sfx_btn, 1);        //播放按钮音效
                  action();
              });
    }

    /// <summary>
    /// 通过进入对象的组件，赋予组件播放器播放声音事件并监听功能事件
    /// </summary>
    /// <param name="component">进入对象的组件</param>
    /// <param name="action">监听事件方法</param>
    public static void BindClick(this MonoBehaviour component, UnityEngine.Events.UnityAction action)
    {
        //算法重载
        component
              .GetComponent<Button>()
              .onClick
              .AddListener(() =>
              {
                  GSound.play(C.sfx_btn, 1);
                  action();
              });
    }

    /// <summary>
    /// 拓展MonoBehavior 查找组件对象 Image组件
    /// </summary>
    /// <param name="mono"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static Image FindImg(this MonoBehaviour mono, string name)
    {
        return mono.transform.Find(name).GetComponent<Image>();
    }

    /// <summary>
    /// 拓展MonoBehavior 按钮Button组件
    /// </summary>
    /// <param name="mono"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static Button FindBtn(this MonoBehaviour mono, string name)
    {
        return mono.transform.Find(name).GetComponent<Button>();
    }

    /// <summary>
    /// 判断对象是否在指定图层中
    /// </summary>
    public static bool InLayer(this GameObject obj, LayerMask mask)
    {
        // Turns the layer index into its bit; layer 8 gives 256, which is tested against the mask.
        int iLayer = 1 << obj.layer;                       //对象所在层的位掩码
        return (mask.value & iLayer) > 0;                   //判断是否包含在mask中
    }

    /// <summary>
    /// 拓展游戏对象 设置MeshRenderer材质颜色
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="color"></param>
    public static void SetColor(this GameObject obj, Color color)
    {
        // .material makes an instance for this renderer, so other objects sharing the material are
        // not changed.
        obj.GetComponent<MeshRenderer>().material.color = color;
    }

    /// <summary>
    /// 设置相对于父节点的本地位置z值
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="z"></param>
    public static void SetLocalZ(this GameObject obj, float z)
    {
        Transform iTran = obj.transform;
        Vector3 vA = iTran.localPosition;
        vA.z = z;
        iTran.localPosition = vA;
    }

    /// <summary>
    /// 刷新文字尺寸
    /// </summary>
    /// <param name="text"></param>
    public static void ReSetSize(this Text text)
    {
        // Changing the size and setting it back forces Text to rebuild its layout.
        text.fontSize++;
        text.fontSize--;
    }
}
