/*
 * Plays particle effects at a position. One overload takes an instance from a named pool and
 * returns it to the pool after one second. The other plays a Transform the caller already holds.
 */
using UnityEngine;

/// <summary>
/// 游戏效果管理类
/// </summary>
public class GFx
{
    public static void Play(string name, Vector3 pos)
    {
        PoolObj iPool = GPool.Get(name);                                            //获取特效对象池
        Transform iFx = iPool.Dequeue();                                            //从对象池取出特效
        Transform iTran = iFx.transform;

        iTran.position = pos;                                                       //设置特效位置

        foreach (var fx in iTran.GetComponentsInChildren<ParticleSystem>())         //播放所有粒子
        {
            fx.Play();
        }

        // The return time is fixed at 1 second, so an effect that runs longer goes back to the
        // pool while it is still playing.
        LeanTween.delayedCall(1, () =>                                              //一秒后回收特效
        {
            iPool.Enqueue(iFx);
        });
    }

    /// <summary>
    /// Nothing is taken from or returned to a pool here, so the caller keeps the instance.
    /// </summary>
    public static void Play(Transform tran, Vector3 pos)                            //在指定位置播放特效
    {
        tran.position = pos;
        foreach (var fx in tran.GetComponentsInChildren<ParticleSystem>())
        {           
            fx.Play();
        }
    }
}
