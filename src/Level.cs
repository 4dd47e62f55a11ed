/*
 * Serializable level data, an id plus a star rating, with static helpers to find levels by pack
 * and id.
 */
using UnityEngine;

[System.Serializable]
public class Level  {

	public int id ;


	/// <summary>
	/// Default rating of 3 stars with a warning; subclasses override it with their own score
	/// thresholds.
	/// </summary>
	public virtual int GetStarsForScore(float score){

		Debug.LogWarning("USING DEFAULT LEVEL STAR SCORE RATIO");
		return 3 ;
	}

	/*STATIC UTIL FUNCTIONS*/

	public static Level GetLevelById(int packId , int levelId )
	{
	
	
	Level[] levelPack = GetPackById(packId) ;
	
	if (  levelPack != null )
	{
		
		// Delegates to the array overload once the pack is found.
		return GetLevelById( levelPack , levelId ) ;
		
	}else
	{
		
		Debug.LogError("[StellarLevel] No pack found with id : " + packId );
		
	}
	
	return null ;
		
	}

	public static Level GetLevelById( Level[] pack , int id)
	{

	// Linear scan returning the first level whose id matches; with no match it logs and returns
	// null.
	foreach( Level level in pack )
	if ( level.id == id )
		return level ;

	Debug.LogError("[StellarLevel] No Level matching id : " + id );

	return null ;

	}

	public static Level[] GetPackById( int id)
	{

	// Logs and returns null for every id, so GetLevelById by pack id also returns null.
	Debug.LogError("[Level] No pack found for id : " + id );



	return null ;

	}

}
