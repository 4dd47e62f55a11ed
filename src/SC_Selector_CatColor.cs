/*
 * Cat-colour choice; GameplayScene sets ColorIndex to its index in PetManager.CatColors.
 */
using UnityEngine;

public class SC_Selector_CatColor : SC_Selector {

	public int ColorIndex;
}
