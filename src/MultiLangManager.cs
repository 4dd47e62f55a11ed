/*
 * Picks the UI language once, from the device's system language: French maps to FRENCH and every
 * other language to ENGLISH, so OTHER is never assigned here.
 */
using UnityEngine;

public class MultiLangManager : MonoBehaviour {
    public enum Language { ENGLISH, FRENCH, OTHER };

    public static MultiLangManager Instance;

    public Language CurrentLanguage;

    /// <summary>
    /// Instance is set in Awake so MultiLangText.Start can read it; if several managers exist, the
    /// last one to wake wins.
    /// </summary>
    void Awake() {
        Instance = this;
        CheckSystemLanguage();
    }

    void CheckSystemLanguage() {
        if (Application.systemLanguage.Equals(SystemLanguage.French)) {
            this.CurrentLanguage = Language.FRENCH;
        }
        else {
            this.CurrentLanguage = Language.ENGLISH;
        }
    }

    // Use this for initialization
    void Start() {
	
	}
	
	// Update is called once per frame
	void Update() {
	
	}
}
