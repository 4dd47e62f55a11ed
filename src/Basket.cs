using UnityEngine;

/// <summary>
/// Clicking a basket runs the base log, then sends the pet to sleep in it.
/// </summary>
public class Basket : Interactable {

	public GameObject Front;

	void Start(){
		// Do not show front at the beginning
		SetFrontState (false);
	}
	/// <summary>
	/// A null Front is allowed; the basket then has nothing to show or hide.
	/// </summary>
	public void SetFrontState(bool shown){
		if (Front != null) {
			Front.SetActive (shown);
		}
	}


	public override void Action(){
		base.Action();
		PetManager.Instance.GoToSleep (this);
	}
}
