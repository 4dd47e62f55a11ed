/*
 * Clicking the bowl opens the food selection UI instead of logging.
 */
using UnityEngine;

public class FoodBowl : Interactable {

	public Food SelectedFood;

	public override void Action(){
		UIGameplayController.Instance.ShowFood();
	}
}
