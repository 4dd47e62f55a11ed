using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tutorial Manager manages differents tutorial Sequences.
/// This class doesn't need to be overrided.
/// </summary>

public class TutorialManager : MonoBehaviour 
{
	private const string TutorialSeenPrefix = "tutorial_seen_";

	public static TutorialManager Instance;
	/// <summary>
	/// Currently running sequence
	/// </summary>
	public TutorialSequence CurrentSequence;

	/// <summary>
	/// List of all available tutorial sequences. They must be child of this gameobject in Unity.
	/// </summary>
	protected List<TutorialSequence> AvailableSequences = new List<TutorialSequence>();

	/// <summary>
	/// True while a sequence runs. SequenceHasEnded clears it.
	/// </summary>
	public bool InTutorial
	{
		get{
			if (CurrentSequence == null) return false;
			return true;
		}
	}

	/// <summary>
	/// Every direct child must carry a TutorialSequence. A child without one is stored as null and
	/// breaks the name lookup.
	/// </summary>
	void Awake()
	{
		Instance = this;
		foreach (Transform t in transform)
		{
			AvailableSequences.Add(t.GetComponent<TutorialSequence>());
		}
	}

	/// <summary>
	/// Starts a tutorial sequence by its name
	/// </summary>
	/// <param name="name">Name of the researched sequence</param>
	public void StartSequenceByName(string name)
	{
		StartSequenceByName(name, false);
	}

	/// <summary>
	/// Starts a tutorial sequence by its name
	/// </summary>
	/// <param name="name">Name of the researched sequence</param>
	/// <param name="forceRewatch">Forces sequence to restart even if player has watched it already</param>
	public void StartSequenceByName(string name, bool forceRewatch)
	{
		// Sequences are found by GameObject name, and the first match wins.
		if(!forceRewatch && UserHasSeenTutorialSequence(name))
		{
			Debug.Log ("[TutorialManager] Won't show sequence " + name + " because user has seen it already and rewatch is set to false.");
			return;
		}
		foreach (TutorialSequence seq in AvailableSequences)
		{
			if (seq.name == name)
			{
				// Set user as has seen this sequence
				SetUserHasSeenTutorialSequence (name);
				CurrentSequence = seq;
				CurrentSequence.StartSequence();
				return;
			}
		}
		Debug.LogError ("[TutorialManager] Can't start sequence : "+name+" because there are no sequence with that name. Make sure there is a child of this gameObject with a TutorialSequence and named exactly.");
	}

	/// <summary>
	/// Called when sequence has ended, by sequence.
	/// </summary>
	/// <param name="seq">The sequence that called this function</param>
	public void SequenceHasEnded(TutorialSequence seq)
	{
		// Calls from a sequence that is not current are ignored.
		if (CurrentSequence != null && CurrentSequence == seq)
		{
			SetUserHasSeenTutorialSequence(seq.name);
			CurrentSequence = null;
		}
	}
	
	/// <summary>
	/// Static so it can be checked without an instance. Any non-zero stored value counts as seen,
	/// and a missing key counts as unseen.
	/// </summary>
	public static bool UserHasSeenTutorialSequence(string name)
	{
		string key = TutorialSeenPrefix + name;
		int state = PlayerPrefs.GetInt(key, 0);
		if(state == 0)
		{
			return false;
		}
		return true;
	}

	void SetUserHasSeenTutorialSequence(string name)
	{
		string key = TutorialSeenPrefix + name;
		PlayerPrefs.SetInt(key, 1);
	}

	public void NextStep()
	{
		// Does nothing when no sequence is running.
		if (CurrentSequence != null)
		{
			CurrentSequence.NextStep();
		}
	}
}
