/*
 * Particle effect wrapper. Init gathers the child particle renderers, offsets their sorting orders
 * and starts the object hidden; Show and Close switch it on and off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIFx : MonoBehaviour
{
    public ParticleSystemRenderer[] particelSystems;

    public void Init(int baseOrder)
    {
        particelSystems = gameObject.GetComponentsInChildren<ParticleSystemRenderer>();
        SetOrder(baseOrder);
        Close();
    }

    public void SetOrder(int baseOrder)
    {
        foreach (var fx in particelSystems)
        {
            // The offset is added rather than set, so calling SetOrder twice with 10 takes an
            // order of 5 to 25.
            fx.sortingOrder += baseOrder;
        }
    }
    
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
    
}
