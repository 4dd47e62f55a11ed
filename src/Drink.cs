/*
 * A consumable that also shows WaterAmount on its water gauge. Once paid for, it passes itself to
 * PetManager.GiveWater.
 */
using UnityEngine;
using UnityEngine.UI;

public class Drink : Consumable {

	public int WaterAmount;
	public Jauge WaterJauge;

	public override void UpdateDisplayedInformations ()
	{
		base.UpdateDisplayedInformations ();
		if (WaterJauge != null) {
			WaterJauge.SetJaugeValue (WaterAmount);
		}
	}

	public override void ApplyEffect ()
	{	
		PetManager.Instance.GiveWater (this);
	}
}
