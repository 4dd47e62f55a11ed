/*
 * Refreshes this object's Text with the stored wallet balance every tenth of a second, starting at
 * once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserBalanceWidget : MonoBehaviour 
{
	Text BalanceText;

	void Start () 
	{
		BalanceText = GetComponent<Text>();
		if (BalanceText == null)
		{
			Debug.LogError("[UserBalanceWidget] Can't find Text component on this gameobject");
		}

		InvokeRepeating("UpdateBalanceWidget", 0, 0.1f);
	}

	void UpdateBalanceWidget()
	{
		BalanceText.text = UserWallet.CurrentBalance.ToString();
	}
}
