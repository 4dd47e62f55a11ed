/*
 * Same login-state switch as FacebookGameObjectSwitch but over two lists: every
 * ConnectedToFacebook object is shown and every NotConnectedToFacebook object hidden while logged
 * in, and the reverse otherwise.
 */
using UnityEngine;
using System.Collections.Generic ;

public class FacebookMultipleGameObjectSwitch : MonoBehaviour {

	public List<GameObject> ConnectedToFacebook = new List<GameObject>();
	public List<GameObject> NotConnectedToFacebook = new List<GameObject>();
	
	// Use this for initialization
	void OnEnable () {
		InvokeRepeating("UpdateState" , 0 , 0.5f );
	}
	
	void OnDisable() {
		CancelInvoke("UpdateState");
	}
	
	public void UpdateState() {
		
		// The else pairs with the inner check, so with no SPFacebook instance all listed objects
		// keep their state; empty lists just make that side do nothing.
		if ( SA_Singleton<SPFacebook>.instance != null )
			if ( SA_Singleton<SPFacebook>.instance.IsLoggedIn )
		{

			foreach( GameObject go in ConnectedToFacebook ) {
				go.SetActive(true);
			}

			foreach( GameObject go in NotConnectedToFacebook ) {
				go.SetActive(false);
			}

		}else
		{

			foreach( GameObject go in ConnectedToFacebook ) {
				go.SetActive(false);
			}
			
			foreach( GameObject go in NotConnectedToFacebook ) {
				go.SetActive(true);
			}
		}
		
	}
}
