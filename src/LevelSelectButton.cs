/*
 * Level button that shows a lock image or the padded level number with its stars, based on
 * UserProgression, and loads its level through LevelManager when clicked while unlocked.
 */
using UnityEngine;
using UnityEngine.UI ;

public class LevelSelectButton : MonoBehaviour {

	public int PackId ;
	public int id ;

	Image m_ButtonImage ;
	Text m_ButtonText ;
	Button m_Button ;

	StarsWidget m_stars ;

	bool IsUnlocked = true ;

	void Awake()
	{

	// Needs children "id", "Image" and "Stars Widget" or Awake throws.
	m_ButtonText = transform.Find("id").GetComponent<Text>() ;

	m_ButtonImage = transform.Find("Image").GetComponent<Image>() ;
	m_stars = transform.Find("Stars Widget").GetComponent<StarsWidget>() ;
	m_Button = GetComponent<Button>() ;


	}

	// Use this for initialization
	void Start () {
	
		DisplayLevelId() ;
		UpdateButtonState() ;

	}
	

	public void UpdateButtonState(){


			IsUnlocked = UserProgression.IsLevelUnlocked( PackId , id) ;

			if ( IsUnlocked )
			{

			m_Button.interactable = true ;
			
			m_ButtonImage.gameObject.SetActive(false) ;
			m_ButtonText.gameObject.SetActive(true) ;

			//STARS
			m_stars.gameObject.SetActive( true ) ;
			// The stars widget gets this button's level id before it reads the stars obtained in
			// PackId.
			m_stars.LevelId = id ;
			m_stars.UpdateStarObtained( PackId , id ) ;

			}else
			{
			
			m_Button.interactable = false ;
			
			// Locked levels show the image and hide both number and stars.
			m_ButtonImage.gameObject.SetActive(true) ;
			m_ButtonText.gameObject.SetActive(false) ;
			m_stars.gameObject.SetActive(false) ;

			}

	}

	public void DisplayLevelId(){
	
	// Pads to three digits: 7 gives "007", 42 gives "042", 123 gives "123".
	if ( id < 10 )
	m_ButtonText.text = "00" + id.ToString() ;
	else if ( id < 100 )
	 m_ButtonText.text = "0" + id.ToString() ;
	else
	 m_ButtonText.text = id.ToString() ;
	
	}

	public void Action(){
	
	if ( IsUnlocked )
	{

		// Only the id is passed; LevelManager looks it up in its CurrentPack, not in PackId.
		LevelManager.Instance.LoadLevelById( id ) ;

	}
	}
}
