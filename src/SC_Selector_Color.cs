/*
 * Colour choice; GameplayScene sets ItemColor to the button's tint.
 */
using UnityEngine;

public class SC_Selector_Color : SC_Selector {

	public Color ItemColor;
}
