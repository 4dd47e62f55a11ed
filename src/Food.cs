/*
 * A consumable that also shows FoodAmount on its food gauge. Once bought, it goes to
 * PetManager.GiveFood.
 */
using UnityEngine;
using UnityEngine.UI;

public class Food : Consumable
{
	public int FoodAmount;
	public Jauge FoodJauge;

	public override void UpdateDisplayedInformations ()
	{
		base.UpdateDisplayedInformations ();
		if (FoodJauge != null) {
			FoodJauge.SetJaugeValue (FoodAmount);
		}
	}

	public override void ApplyEffect ()
	{	
		PetManager.Instance.GiveFood (this);
	}
}
