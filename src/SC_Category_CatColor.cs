/*
 * A category that passes the active cat-color selector's ColorIndex to a Pet, which then recolors
 * its renderers.
 */
using UnityEngine;

public class SC_Category_CatColor : SC_Category {

    public Pet Receiver;

    public override void ApplyCustomization() {
        Debug.Log("Applying Custom Cat Color...");
        int index = ((SC_Selector_CatColor)ActiveSelector).ColorIndex;
        Receiver.ApplyColorIndexToRenderers(index);
    }
}
