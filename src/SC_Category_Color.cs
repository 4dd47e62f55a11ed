/*
 * A category that pushes the active color selector's ItemColor to every listed SC_Receiver_Color.
 */
using UnityEngine;
using System.Collections.Generic;

public class SC_Category_Color : SC_Category {

    public List<SC_Receiver_Color> Receivers = new List<SC_Receiver_Color>();

    public override void ApplyCustomization() {
        Debug.Log("Applying Custom Color...");
        foreach (SC_Receiver_Color c in Receivers) {
            // The cast throws InvalidCastException if the active selector is not an
            // SC_Selector_Color.
            Color customColor = ((SC_Selector_Color)ActiveSelector).ItemColor;
            c.SetColor(customColor);
        }
    }
}
