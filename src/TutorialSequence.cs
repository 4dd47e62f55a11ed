using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tutorial Sequence is a class to hold steps inside. Override it and add you steps.
/// </summary>

public class TutorialSequence : MonoBehaviour 
{
	/// <summary>
	/// Currently running step.
	/// </summary>
	public TutorialStep CurrentStep;
	int StepIndex;

	/// <summary>
	/// List of all steps. :Steps must be children of this gameObject in Unity.
	/// </summary>
	protected List<TutorialStep> Steps = new List<TutorialStep>();

	/// <summary>
	/// Displayed ui elements are children of tutorialSequence or Step. However, because TutorialSequence or Step can be disabled if they're not in use, we need to manually disable or enable them.
	/// Add all UI element that needs to be shown to this list.
	/// </summary>
	public List<GameObject> ActiveInSequence = new List<GameObject>();

	/// <summary>
	/// Every direct child must carry a TutorialStep. Children are collected in hierarchy order,
	/// which is the step order.
	/// </summary>
	void Awake()
	{
		foreach (Transform t in transform)
		{
			Steps.Add(t.GetComponent<TutorialStep>());
		}
		if (Steps.Count == 0)
		{
			Debug.LogError("[TutorialSequence] Initialization failed : "+name+" because there are no steps. Make sure all children are Tutorialsteps");
		}
	}

	/// <summary>
	/// Displays sequence UI and triggers first step.
	/// </summary>
	public void StartSequence()
	{
		if (Steps.Count == 0)
		{
			Debug.LogError("[TutorialSequence] Can't start sequence : "+name+" because there are no steps. Make sure all children are Tutorialsteps");
			return;
		}
		foreach (GameObject g in ActiveInSequence)
		{
			g.SetActive(true);	
		}
		StepIndex = 0;
		CurrentStep = Steps[0];
		CurrentStep.StartStep();

	}
	/// <summary>
	/// Plays the next step, if the current one is the last one, ends the sequence.
	/// </summary>
	public void NextStep()
	{
		// On the last step EndSequence ends that step itself, so the step is not ended twice here.
		if (StepIndex == Steps.Count-1)
		{
			EndSequence();
			return;
		}
		// Ending before starting keeps UI objects shared by both steps visible.
		CurrentStep.EndStep();
		StepIndex++;
		CurrentStep = Steps[StepIndex];
		CurrentStep.StartStep();
	}
	/// <summary>
	/// Ends the sequence and disables Ui
	/// </summary>
	public void EndSequence()
	{
		foreach (GameObject g in ActiveInSequence)
		{
			g.SetActive(false);	
		}
		// Requires a started sequence. CurrentStep is null before StartSequence and after this
		// call.
		CurrentStep.EndStep();
		CurrentStep = null;

		// The manager is told last, after all UI is hidden.
		TutorialManager.Instance.SequenceHasEnded(this);
	}
}
