using UnityEngine;

/// <summary>
/// 操作手机震动
/// </summary>
public class GDevice
{
    /// <summary>
    /// 手机震动
    /// </summary>
    public static void Vibrate()
    {
        // Respects the player's vibration setting.
        if (!GData.data.isVibrate) { return; }
        Handheld.Vibrate();
    }
}
