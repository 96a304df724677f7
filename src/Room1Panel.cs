/*
 * Panel with no members of its own; all of its behaviour comes from HudBase.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Room1Panel : HudBase
{

}
