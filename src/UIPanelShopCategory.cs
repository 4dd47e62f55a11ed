/*
 * DisplayCategory activates only the child whose Category index matches, inactive children
 * included. The customisation pass initialises active categories that have no selectors and
 * reapplies saved choices to the rest.
 */
using UnityEngine;

public class UIPanelShopCategory : UIPanel
{
	public void DisplayCategory(int n)
	{
		foreach (ShopCategoryGameObject c in GetComponentsInChildren<ShopCategoryGameObject>(true))
		{
			c.gameObject.SetActive(c.Category == n);
		}
	}

	public void ApplyCustomisationFromPlayerPrefs()
	{
		foreach (SC_Category c in GetComponentsInChildren<SC_Category>())
		{
			if (c.Selectors.Count == 0)
			{
				c.Initialize();
			}
			else
			{
				c.ApplyCustomizationFromPlayerPrefs();
			}
		}
	}
}
