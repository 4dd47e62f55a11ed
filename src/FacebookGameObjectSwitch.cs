/*
 * While enabled, checks twice a second whether the SPFacebook singleton is logged in and shows
 * ConnectedToFacebook or NotConnectedToFacebook accordingly.
 */
using UnityEngine;

public class FacebookGameObjectSwitch : MonoBehaviour {

	public GameObject ConnectedToFacebook ;
	public GameObject NotConnectedToFacebook ;

	// Use this for initialization
	void OnEnable () {
		InvokeRepeating("UpdateState" , 0 , 0.5f );
	}

	void OnDisable() {
		CancelInvoke("UpdateState");
	}

	public void UpdateState() {

		// The else belongs to the inner IsLoggedIn check, so when no SPFacebook instance exists
		// neither object is touched.
		if ( SA_Singleton<SPFacebook>.instance != null )
			if ( SA_Singleton<SPFacebook>.instance.IsLoggedIn )
		{
			ConnectedToFacebook.SetActive( true ) ;
			NotConnectedToFacebook.SetActive( false );
		}else
		{
			ConnectedToFacebook.SetActive( false ) ;
			NotConnectedToFacebook.SetActive( true );
		}



	}

	/// <summary>
	/// Stops polling without disabling the component; enabling it again restarts the polling.
	/// </summary>
	public void StopUpdate()
	{
	CancelInvoke("UpdateState");
	}


}
