/*
 * Colours three child star sprites to show how many stars the saved score of one level earns. The
 * level is the PackId/LevelId pair, which the two-argument update can set. With UseCurrentLevel it
 * is instead GameManager's current level, whose id overwrites LevelId. The stars are reset to the
 * inactive colour, then lit from the first up to the star count.
 */
using UnityEngine;

public class StarsWidget : MonoBehaviour {

	public int PackId;
	public int LevelId;

	public bool UseCurrentLevel = false;

	public Color InactiveStarColor;
	public Color ActiveStarColor;

	private SpriteRenderer Star1;
	private SpriteRenderer Star2;
	private SpriteRenderer Star3;

	void Awake () 
	{
		// The children are looked up by their exact names, "star 1" to "star 3".
		Star1 = transform.Find("star 1").GetComponent<SpriteRenderer>();
		Star2 = transform.Find("star 2").GetComponent<SpriteRenderer>();
		Star3 = transform.Find("star 3").GetComponent<SpriteRenderer>();

		if (Star1 == null || Star2 == null || Star3 == null)
		{
			Debug.LogError("[StarsWidget] Stars Widget references are not set.");
		}
	}

	/// <summary>
	/// Stores the new pack and level ids on the widget, so later parameterless updates keep using
	/// them.
	/// </summary>
	public void UpdateStarObtained(int packId, int levelId)
	{
		PackId = packId;
		LevelId = levelId;

		UpdateStarObtained();
	}

	public void UpdateStarObtained()
	{

		float Score;
		int Stars;

		// In this mode the star thresholds come from the current level object rather than a lookup
		// by id. A missing current level logs an error and leaves the star colours unchanged.
		if (UseCurrentLevel == true)
		{
			if (GameManager.Instance.CurrentLevel != null)
				LevelId = GameManager.Instance.CurrentLevel.id;
			else
			{
				Debug.LogError("[StarsWidget] Can't find CurrentLevel in GameManager");
				return;
			}

			Score = UserProgression.GetScoreForLevel( PackId, LevelId);

			Stars = GameManager.Instance.CurrentLevel.GetStarsForScore(Score);
		}
		else
		{	
			Score = UserProgression.GetScoreForLevel( PackId, LevelId);
			Stars = Level.GetLevelById(PackId, LevelId).GetStarsForScore(Score);
		}

		Debug.Log("Score : " + Score + " and stars " + Stars + "for id : " + LevelId);

		// Set inactive
		Star1.color = InactiveStarColor;
		Star2.color = InactiveStarColor;
		Star3.color = InactiveStarColor;

		// The checks add up. For example, 2 stars lights Star1 and Star2 and leaves Star3
		// inactive, while 0 leaves all three inactive.
		if (Stars >= 3)
			Star3.color = ActiveStarColor;

		if (Stars >= 2)
			Star2.color = ActiveStarColor;

		if (Stars >= 1)
			Star1.color = ActiveStarColor;
		
	}

}
