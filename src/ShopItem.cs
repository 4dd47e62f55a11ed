/*
 * Base for shop items with an id, price and price label; both virtual actions only log a warning
 * unless overridden.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour {

	public string ItemId;
	public int ItemPrice;

	public Text PriceText;

	public virtual void BuyThisItem() {
		Debug.LogWarning ("Make sure to override this function!");
	}

	public virtual void UseThisItem() {
		Debug.LogWarning ("Make sure to override this function!");
	}
}
