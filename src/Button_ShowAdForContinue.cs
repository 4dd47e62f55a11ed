/*
 * Polls SEC_AdManager once a second to show this button only while a continue ad is available, and
 * asks that manager for the continue ad when Action runs.
 */
using UnityEngine;

public class Button_ShowAdForContinue : MonoBehaviour {

	GameObject m_SelfGameObject ;

	public bool CheckDisplayState = true ;

	// Use this for initialization
	void Start () {
	
		m_SelfGameObject = gameObject ;

		if ( SEC_AdManager.Instance != null)
		if ( CheckDisplayState )
		{
		InvokeRepeating("UpdateButtonState" , 0 , 1f );
		}

	}
	
	public void Action(){

	 SEC_AdManager.Instance.ShowAdForContinue() ;

	}

	public void UpdateButtonState()
	{
  
   if ( SEC_AdManager.Instance.AdAvailableContinue )
	{
	 m_SelfGameObject.SetActive( true );
	}else
	{
	m_SelfGameObject.SetActive( false) ;
	}

	}

}
