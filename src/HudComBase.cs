/*
 * Base for HUD widgets. Unity's Start calls the virtual Init, and Show and Refresh are empty hooks
 * that subclasses override after calling base.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.U2D;
using UnityEngine.UI;

public class HudComBase : MonoBehaviour
{
    public Transform root;
    public GameObject item;

    private void Start()
    {
        Init();
    }

    public virtual void Show()
    {
        
    }

    public virtual void Refresh()
    {
        
    }

    public virtual void Init()
    {
        
    }
}
