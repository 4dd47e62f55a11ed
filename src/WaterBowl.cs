/*
 * Clicking the bowl opens the drink selection UI instead of logging.
 */
using UnityEngine;

public class WaterBowl : Interactable {

	public override void Action()
	{
		UIGameplayController.Instance.ShowDrink();
	}
}
