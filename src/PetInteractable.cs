/*
 * Interactable whose action just runs the base action.
 */
using UnityEngine;

public class PetInteractable : Interactable
{
	public PetInteractable()
	{

	}

	public override void Action ()
	{
		base.Action();
	}
}
