/*
 * Mirrors GameManager's current score into the Text on this object. From Start it polls every 0.1
 * seconds rather than reacting to score changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreWidget : MonoBehaviour {

	Text BalanceText;
	
	void Start () {
		
		BalanceText = GetComponent<Text>();
		
		if (BalanceText == null)
		{
			Debug.LogError("[ScoreWidget] Can't find Text component on this gameobject");
		}
		
		InvokeRepeating("UpdateScoreWidget", 0.0f, 0.1f);
	}
	
	void UpdateScoreWidget()
	{
		BalanceText.text = GameManager.Instance.CurrentScore.ToString();
	}
}
