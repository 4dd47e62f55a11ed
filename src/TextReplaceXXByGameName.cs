/*
 * Once at start, replaces every "XX" in the Text on this object with GameConstants' game name. If
 * GameConstants is missing it logs an error and leaves the text unchanged; if the Text is missing
 * it only logs an error.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextReplaceXXByGameName : MonoBehaviour {

	void Start () {
		
		Text comp = GetComponent<Text>();
		
		if (comp != null)
		{
			string currentText = comp.text;
			
			Debug.Log("current : " + comp.text);
			
			if (GameConstants.Instance != null)
			{
				currentText = currentText.Replace("XX", GameConstants.Instance.GameName);
			}
			else
			{
				Debug.LogError("[TextReplaceXXByGameName] GameConstants.Instance is null");
			}
			
			comp.text = currentText;
		}
		else
		{
			Debug.LogError("[TextReplaceXXByGameName] Can't find Text component");
		}
	}
}
