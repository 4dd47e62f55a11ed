/*
 * One purchasable shop choice inside an SC_Category. SetParentCategory must run before
 * UpdateSelectorState or Action, which read the category without a null check; ownership is looked
 * up by UniqueId, and Price 0 counts as owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class SC_Selector : MonoBehaviour {

	public string SelectorId;
	public string UniqueId;
	public int Price;

	public GameObject Selected;
	public GameObject Locked;

	SC_Category category;

	public void SetParentCategory(SC_Category c) {
		category = c;
	}

	public void SetUniqueId(string id) {
		UniqueId = id;
		UpdateSelectorState();
	}

	public void UpdateSelectorState() {
		if (Selected != null) {
			Selected.SetActive(category.ActiveSelector == this);
		}
		if (Locked != null) {
			Locked.SetActive(!UserWallet.IsPurchased(UniqueId) && Price > 0);
		}
	}

	/// <summary>
	/// With enough coins (price 300, balance 300 suffices) it pays, records UniqueId in PlayerPrefs
	/// and offers sharing with its own Image; otherwise it opens the IAP panel.
	/// </summary>
	public void Action() {
		if (UserWallet.IsPurchased(UniqueId) || Price == 0) {
			category.SetActiveSelector(this);
		} else if (UserWallet.CurrentBalance >= Price) {
			Debug.Log("[SC_Selector] Buying : " + UniqueId);
			UserWallet.RemoveMoneyFromBalance(Price);
			PlayerPrefs.SetInt(UniqueId, 1);
			SoundManager.Instance.Play(ShopManager.Instance.BuySound);
			category.SetActiveSelector(this);

			Image image = GetComponent<Image>();
			UIGameplayController.Instance.ShowSharePurchase(image.sprite, image.color);
		} else {
			UIGameplayController.Instance.ShowIAP();
		}
	}
}
