/*
 * Single level-selection screen holding a fixed set of buttons, reused for whichever pack is
 * opened.
 */
using UnityEngine;
using System.Collections.Generic ;

public class LevelSelector : MonoBehaviour {

	public static LevelSelector Instance ;

	public List<LevelSelectButton> LevelSelectButtons = new List<LevelSelectButton>() ;

	void Awake()
	{
		// Set in Awake; the last LevelSelector to wake is the one used.
		Instance = this ;
	}

	// Use this for initialization
	void Start () {
	
		
	 
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Button ids are left as set on each button; this only assigns the pack and decides which
    /// buttons show.
    /// </summary>
    public void FillSelectorWithPack( int packId  , int levelCount ){


	LevelSelectButton currentLevel ;

	for ( int i = 0; i < LevelSelectButtons.Count; i++){

	 currentLevel = LevelSelectButtons[ i ];

	 currentLevel.PackId = packId ;

	 // With 20 buttons and 12 levels, buttons 0 to 11 are shown and refreshed and 12 to 19 hidden;
	 // with more levels than buttons, the extra levels get no button.
	 if ( i < levelCount )
	 { 
	 currentLevel.gameObject.SetActive( true ) ;
	 currentLevel.UpdateButtonState() ;

	 }
	 else
	 currentLevel.gameObject.SetActive( false ) ;
		
	}

}




}
