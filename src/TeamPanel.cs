/*
 * Team panel whose Bind does nothing of its own.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TeamPanel : HudBase
{
    public override void Bind()
    {

    }

}
