/*
 * Writes DailyReward's ConsecutiveDays into this object's Text in Start and on every enable. It
 * writes nothing when no DailyReward instance exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardConsecutiveDaysWidget : MonoBehaviour {

	Text m_Text;

	void Awake(){
		m_Text = GetComponent<Text> ();
	}

	void Start () {
		if (DailyReward.Instance != null) {
			m_Text.text = DailyReward.Instance.ConsecutiveDays.ToString ();
		}		
	}
	
	void OnEnable () {
		if (DailyReward.Instance != null) {
			m_Text.text = DailyReward.Instance.ConsecutiveDays.ToString ();
		}
	}
}
