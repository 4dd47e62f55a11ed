/*
 * Sets a UI Text to its English or French string according to the language chosen by
 * MultiLangManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiLangText : MonoBehaviour {
    Text m_Text;

    public string EN;
    public string FR;

    void Awake() {
        m_Text = GetComponent<Text>();

        // An empty EN or FR falls back to the Text's authored content, so an untranslated label
        // keeps its original wording.
        if (string.IsNullOrEmpty(EN)) {
            EN = m_Text.text;
        }
        if (string.IsNullOrEmpty(FR)) {
            FR = m_Text.text;
        }
    }

    // Use this for initialization
    void Start() {
        if (MultiLangManager.Instance.CurrentLanguage == MultiLangManager.Language.FRENCH) {
            m_Text.text = FR;
        }
        else {
            m_Text.text = EN;
        }
    }
}
