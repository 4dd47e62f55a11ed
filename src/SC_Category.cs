/*
 * Groups the SC_Selector children under one customization slot and persists the choice. Start
 * gathers the selectors, gives each a unique id and restores the saved choice from PlayerPrefs,
 * using the object's name as the key. Choosing a selector applies the subclass's
 * ApplyCustomization, saves, then refreshes every selector's state, in that order.
 */
using UnityEngine;
using System.Collections.Generic;

public class SC_Category : MonoBehaviour {
    string id;

    public List<SC_Selector> Selectors = new List<SC_Selector>();
    public SC_Selector ActiveSelector;

	void Awake () {
        // The id is taken in Awake so it is ready before Start builds selector ids and reads
        // PlayerPrefs.
        id = this.name;
	}

    void Start() {
        Initialize();
    }

    public void Initialize() {
        Debug.Log("Getting Selectors");
        Selectors.AddRange(GetComponentsInChildren<SC_Selector>());

        foreach(SC_Selector s in Selectors) {
            s.SetParentCategory(this);
            // The unique id is the category name followed by the selector id: category "Hats" with
            // selector id "3" gives "Hats3".
            s.SetUniqueId(id + s.SelectorId);
        }

        ApplyCustomizationFromPlayerPrefs();
    }

    public void UpdateAllSelectorStates() {
        foreach(SC_Selector s in Selectors) {
            s.UpdateSelectorState();
        }
    }



    public void SetActiveSelector(SC_Selector s) {
        ActiveSelector = s;
        ApplyCustomization();
        SaveCustomizationToPlayerPrefs();
        UpdateAllSelectorStates();
    }

    public virtual void ApplyCustomization() {
        Debug.LogError("Make sur the SC_Category_XXX Class has a ApplyCustomization() function.");
    }

    public void SaveCustomizationToPlayerPrefs() {
        if (ActiveSelector != null) {
            PlayerPrefs.SetString(id, ActiveSelector.UniqueId);
        }
        else {
            Debug.LogError("[SC_Category] Can't save customization because none is selected.");
        }
        
    }

    public void ApplyCustomizationFromPlayerPrefs() {
        // "NOTSET" marks a missing key; in that case the warning is logged and no selector is
        // activated.
        string customizationEquipped = PlayerPrefs.GetString(id, "NOTSET");
        if (customizationEquipped.Equals("NOTSET")) {
            Debug.LogWarning("[SC_Category] No preference set for this category : " + id);
            return;
        }
        foreach (SC_Selector s in Selectors) {
            if (s.UniqueId.Equals(customizationEquipped)) {
                // Restoring goes through SetActiveSelector, so it also re-saves the value and
                // refreshes the selector states.
                SetActiveSelector(s);
            }
        }
    }


}
