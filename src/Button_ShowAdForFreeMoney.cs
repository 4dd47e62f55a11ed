/*
 * Polls SEC_AdManager once a second so the button is visible only while a free-money ad is
 * available, and requests the virtual-money ad when Action runs.
 */
using UnityEngine;

public class Button_ShowAdForFreeMoney : MonoBehaviour {

	GameObject m_SelfGameObject ;

	// Use this for initialization
	void Start () {
	
		m_SelfGameObject = gameObject ;

		if ( SEC_AdManager.Instance != null)
		{
		InvokeRepeating("UpdateButtonState" , 0 , 1f );
		}else
		{
		// No ad manager means no ad can ever be shown, so the button hides itself for good.
		m_SelfGameObject.SetActive(false) ;
		}

	}
	
	public void Action(){

	 SEC_AdManager.Instance.ShowAdForVirtualMoney() ;

	}

	public void UpdateButtonState()
	{

	if ( SEC_AdManager.Instance.AdAvailableFreeMoney)
	{
	 m_SelfGameObject.SetActive( true );
	}else
	{
	m_SelfGameObject.SetActive( false) ;
	}

	}



}
