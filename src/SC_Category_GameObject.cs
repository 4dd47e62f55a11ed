/*
 * Acts as an exclusive switch: it turns off every listed receiver, then activates only the chosen
 * selector's GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class SC_Category_GameObject : SC_Category {

    public List<GameObject> AllSwitchableReceivers = new List<GameObject>();

    public override void ApplyCustomization() {
        Debug.Log("Switching Gameobject...");

        // Turning everything off first lets the chosen object stay active even when it is also in
        // this list.
        foreach (GameObject g in AllSwitchableReceivers) {
            g.SetActive(false);
        }

        GameObject thisOne = ((SC_Selector_GameObject)ActiveSelector).ConcernedGameObject;
        thisOne.SetActive(true);
    }
}
