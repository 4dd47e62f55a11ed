/*
 * Base shop item. Start shows its fun amount and price, and Action charges the price before
 * running ApplyEffect, which subclasses override.
 */
using UnityEngine;
using UnityEngine.UI;

public class Consumable : MonoBehaviour {

	public int Price;

	public int FunAmount;
	public Jauge FunJauge;

	public Text PriceText;

	void Start () {
		UpdateDisplayedInformations ();
	}

	public virtual void UpdateDisplayedInformations(){

		if (FunJauge != null) {
			FunJauge.SetJaugeValue (FunAmount);
		}

		if (PriceText != null) {
			PriceText.text = Price.ToString ();
		}
	}

	public void Action(){
		// If the balance is too low, nothing is deducted and the in-app purchase screen opens
		// instead.
		if (UserWallet.CurrentBalance >= Price) {
			UserWallet.RemoveMoneyFromBalance (Price);
			ApplyEffect();
		} else {
			UIGameplayController.Instance.ShowIAP();
		}
	}

	public virtual void ApplyEffect(){
		Debug.LogWarning ("Make sure to override this function!");
	}
}
