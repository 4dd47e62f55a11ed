/*
 * Base click target. The default Action only logs the object's name.
 */
using UnityEngine;

public class Interactable : MonoBehaviour {

	public virtual void Action(){
		Debug.Log ("Interaction with : " + name);
	}
}
