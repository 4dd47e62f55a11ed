using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A tutorial step is a single step, luch as "Touch here". Tutorial Step holds UI Elements and triggers action.
/// </summary>

public class TutorialStep : MonoBehaviour 
{
	/// <summary>
	/// List of all UIElements that are shown during this step. Must not be turned off from the start, because it won't register awake calls.
	/// </summary>
	public List<GameObject> ActiveDuringStep = new List<GameObject>();

	void Awake()
	{
		// Hides this step's UI on load so that only started steps show. The listed objects must
		// start active, as noted above.
		EndStep(); // Because in hierarchy, I can't set it inactive without throwing awake warning.
	}
	/// <summary>
	/// Displays UI Element and triggers any special action.
	/// </summary>
	public void StartStep()
	{
		foreach (GameObject g in ActiveDuringStep)
		{
			g.SetActive(true);	
		}
	}
	/// <summary>
	/// Clears UI and triggers the end of this step
	/// </summary>
	public void EndStep()
	{
		// Safe to repeat: it only deactivates objects.
		foreach (GameObject g in ActiveDuringStep)
		{
			g.SetActive(false);	
		}
	}
}
