/*
 * Pack button that shows a lock and refuses clicks until UserProgression reports its pack
 * unlocked, and on click makes its pack current in LevelManager and opens the level selection.
 */
using UnityEngine;
using UnityEngine.UI ;

public class LevelPackSelectButton : MonoBehaviour {

	public int PackId ;

	Image m_LockImage ;
	Text m_ButtonText ;
	Button m_Button ;

	bool IsUnlocked = true ;

	void Awake()
	{

	// Needs child objects named "id" and "Lock" or Awake throws.
	m_ButtonText = transform.Find("id").GetComponent<Text>() ;

	m_LockImage = transform.Find("Lock").GetComponent<Image>() ;
	m_Button = GetComponent<Button>() ;


	}

	// Use this for initialization
	void Start () {
	
		UpdateButtonState() ;

	}
	

	public void UpdateButtonState(){


	// Refreshed only at Start and when called, so the button changes after an unlock only on an
	// explicit UpdateButtonState.
	IsUnlocked = UserProgression.IsPackUnlocked(PackId) ;

	if ( IsUnlocked )
	{

		m_Button.interactable = true ;
		m_LockImage.gameObject.SetActive(false) ;
	
	}else
	{
	
		m_Button.interactable = false ;
		m_LockImage.gameObject.SetActive(true) ;

	}

	}

	public void Action(){
	
	if ( IsUnlocked )
	{
        
        LevelManager.Instance.CurrentPackId = PackId ;
        // The pack array is stored in LevelManager and its length tells the level screen how many
        // buttons to show.
        LevelManager.Instance.CurrentPack = Level.GetPackById(PackId) ;

		UIController.Instance.ShowLevelSelect( PackId , LevelManager.Instance.CurrentPack.Length ) ;

	}
	}
}
