/*
 * Action runs the base behaviour, credits Value to UserWallet, then hides the bag.
 */
using UnityEngine;

public class MoneyBag : Interactable {

	public int Value;

	public override void Action(){
		base.Action();
		UserWallet.AddMoneyToBalance (Value);
		gameObject.SetActive (false);
	}
}
