/*
 * Shop panel with no behaviour beyond HudBase.
 */
using UnityEngine;

public class ShopPanel : HudBase {

}
