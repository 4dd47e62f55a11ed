/*
 * Empty UIPanel subclass; GameplayScene uses it for the food, drink and IAP panels.
 */
using UnityEngine;

public class UISidePanel : UIPanel
{
}
