/*
 * Holds the current pack and level and loads the Gameplay scene once a level is chosen.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public static LevelManager Instance ;

	public Level[] CurrentPack ;
	public int CurrentPackId  ;

	public bool	PreGeneratedLevel ;

	//Set this if you manually set the level before loading Gameplay

	public Level CurrentLevel ;

	void Awake()
	{
	Instance = this ;
	}


	public void LoadLevelById(int id){

	// Looks the id up in CurrentPack; an unknown id returns null and nothing loads.
	Level LevelToLoad = Level.GetLevelById( CurrentPack , id ) ;

	if ( LevelToLoad != null )
	LoadLevel( LevelToLoad ) ;

	}

	public void LoadLevel(Level level)
	{
	
	// Marks that the level was chosen before Gameplay loads, then stores it and loads the scene.
	PreGeneratedLevel = true ;
	Debug.LogError("Set to" + level.id );
	CurrentLevel = level ;

	Application.LoadLevel("Gameplay")	;

	}

	public void NextLevel()
	{
	
	// Next means id plus one: level 4 leads to 5, and past the last level nothing loads.
	if ( CurrentLevel != null )
	LoadLevelById( CurrentLevel.id + 1 ) ;


	}


}
