/*
 * Stores an integer shop category on a scene object.
 */
using UnityEngine;

public class ShopCategoryGameObject : MonoBehaviour 
{
	public int Category;
}
