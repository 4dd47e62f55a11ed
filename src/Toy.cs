/*
 * Logs through the base Action, then passes itself to PetManager.GoPlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class Toy : Interactable {

	public int FunOnInteraction;

	public override void Action()
	{
		base.Action();
		PetManager.Instance.GoPlay (this);
	}

}
