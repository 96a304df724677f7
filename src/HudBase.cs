/*
 * Base behaviour for a HUD canvas. Init sets up screen-space-camera rendering, builds the
 * component group, binds events, collects child UIFx, runs the Bind hook and leaves the HUD
 * closed. Show and Close switch the canvas and its effects together.
 */
using UnityEngine;

public class HudBase : MonoBehaviour
{
    public Canvas canvas;
    public HudComGroup coms;
    public UIFx[] uifxs;

    public virtual void Init()
    {
        canvas = GetComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = GHud.camera;
        coms = new HudComGroup(this);
        GEvent.Bind(this);
        // The effects are collected only here, so UIFx children added after Init are not shown,
        // closed or reordered.
        uifxs = this.gameObject.GetComponentsInChildren<UIFx>();
        this.Bind();
        this.Close();
    }

    //布局Hud上特效层级为该hud的区间SortOrder内
    public void SetOrder(int idx)
    {
        //每个hud的order间隔10，留空间给hud里面不同特效的层级
        canvas.sortingOrder = (idx + 1) * 10;
        foreach (UIFx fx in this.uifxs)
        {
            // For example, idx 2 gives order 30, and each effect initialises from that base.
            fx.Init(canvas.sortingOrder);
        }
    }

    public virtual void Bind()
    {

    }

    public virtual void Show()
    {
        this.canvas.enabled = true;
        this.coms.Show();
        foreach (UIFx fx in this.uifxs)
        {
            fx.Show();
        }
    }

    public virtual void Refresh()
    {
        this.coms.Refersh();
    }

    public virtual void Close()
    {
        foreach (UIFx fx in this.uifxs)
        {
            fx.Close();
        }
        this.canvas.enabled = false;
    }

}
