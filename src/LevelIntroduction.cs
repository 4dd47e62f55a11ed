/*
 * Serializable record pairing a level id with two titles and a body text.
 */
using UnityEngine;

[System.Serializable]
public class LevelIntroduction {

	public int LevelId ;
	public string Title1 ;
	public string Title2 ;
	public string Text ;

}
