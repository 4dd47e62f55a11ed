/*
 * Shows the saved score for the level named by PackId and LevelId in the Text on this object. It
 * refreshes every half second, so later progress appears without a reload.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreLevelWidget : MonoBehaviour {

	/// <summary>
	/// The text.
	/// </summary>
	Text m_Text;

	public int LevelId;
	public int PackId;

	void Awake() 
	{
		m_Text = GetComponent<Text>();
	}

	void Start() 
	{
		InvokeRepeating("UpdateScore", 0.0f, 0.5f);
	}

	public void UpdateScore()
	{
		m_Text.text = UserProgression.GetScoreForLevel(PackId, LevelId).ToString();
	}
}
