/*
 * ConcernedGameObject holds the cat's accessory child this button stands for.
 */
using UnityEngine;

public class SC_Selector_GameObject : SC_Selector {

	public GameObject ConcernedGameObject;
}
