using UnityEngine;

/// <summary>
/// Saves user's progression in playerprefs.
/// </summary>
public class UserProgression : MonoBehaviour 
{
	const string UnlockPrefix = "unlock_";
	const string ScorePrefix = "score_";

	/// <summary>
	/// Use this function to get a key to a specified pack
	/// </summary>
	/// <returns>The pack key.</returns>
	/// <param name="id">ID.</param>
	static string GetKeyFromPackId(int id)
	{
		// Pack 2 gives "pack2".
		string key = "pack"+id;
		return key;
	}

	/// <summary>
	/// Use this function to get a key to a specified level.
	/// </summary>
	/// <returns>The level key.</returns>
	/// <param name="packId">Pack ID.</param>
	/// <param name="levelId">Level ID.</param>
	static string GetKeyFromLevelId(int packId, int levelId)
	{
		// Pack 0 gives "level5". Pack 2 gives "pack2_level5". These are prefixed with "unlock_" or
		// "score_" for storage.
		string key = "level"+levelId;
			
		// If the level specified belongs to a pack, we need to prepend with packname
		if (packId != 0) key = GetKeyFromPackId(packId)+"_"+key;

		return key;
	}



	/// <summary>
	/// Determines whether the Pack is unlocked.
	/// </summary>
	/// <returns><c>true</c> if the Pack is unlocked; otherwise false.</returns>
	/// <param name="packId">Id.</param>
	public static bool IsPackUnlocked(int packId)
	{
		// Packs at or below 0 are always unlocked. For others, any stored value of 0 or more means
		// unlocked, and a missing key reads as -1.
		string key = UnlockPrefix + GetKeyFromPackId(packId);
		
		// Special case : Pack 0 is no pack. level are levels of the main game, they are unlocked at first
		if (packId < 0 || packId == 0) return true;

		// Checks if unlock variable in playerprefs exists, if it exists, the pack is unlocked
		int pState = PlayerPrefs.GetInt(key, -1);
		if (pState > -1) return true;
		
		// default is locked
		return false;
	}

	/// <summary>
	/// Unlocks the Pack.
	/// </summary>
	/// <param name="id">Id.</param>
	public static void UnlockPack(int id)
	{
		string key = UnlockPrefix + GetKeyFromPackId(id);
		
		if (!IsPackUnlocked(id))
		{
			// 0 is enough, because only the key's presence matters.
			PlayerPrefs.SetInt(key, 0);
		}
	}
	
	/// <summary>
	/// Determines whether the level is unlocked.
	/// </summary>
	/// <returns><c>true</c> if the level is unlocked; otherwise, <c>false</c>.</returns>
	/// <param name="packId">Pack identifier.</param>
	/// <param name="levelId">Level identifier.</param>
	public static bool IsLevelUnlocked(int packId, int levelId)
	{
		// Levels at or below 1 are unlocked in every pack, so UnlockLevel writes nothing for them.
		string key = UnlockPrefix + GetKeyFromLevelId(packId, levelId);
		
		// First levels are always unlocked
		if (levelId < 0 || levelId == 0 || levelId == 1) return true;
		
		// Checks if unlock variable in playerprefs exists, if it exists, the level is unlocked
		int lState = PlayerPrefs.GetInt(key, -1);
		if (lState > -1) return true;
		
		// default is locked
		return false;
	}
	
	/// <summary>
	/// Unlocks the level.
	/// </summary>
	/// <param name="packId">Pack identifier.</param>
	/// <param name="levelId">Level identifier.</param>
	public static void UnlockLevel(int packId, int levelId)
	{
		string key = UnlockPrefix + GetKeyFromLevelId(packId, levelId);
		
		if (!IsLevelUnlocked(packId, levelId))
		{
			PlayerPrefs.SetInt(key, 0);
		}
	}

	/// <summary>
	/// Saves the score for level.
	/// </summary>
	public static void SaveScoreForLevel(int packId, int levelId, float score)
	{
		SaveScoreForLevel(packId, levelId, score, false);
	}

	/// <summary>
	/// Saves the score for level.
	/// </summary>
	public static void SaveScoreForLevel(int packId, int levelId, float score, bool overwriteLower)
	{
		// No PlayerPrefs.Save here, so writes rely on Unity persisting them later.
		string key = ScorePrefix + GetKeyFromLevelId(packId, levelId);

		if (overwriteLower)
		{
			// Save score no matter what
			PlayerPrefs.SetFloat(key, score);	
		}else{
			// Save score only if it is better or null
			float scoreInDB = GetScoreForLevel(packId, levelId);
			// A missing score reads as 0, so scores of 0 or below are never stored by this path.
			if (scoreInDB < score) PlayerPrefs.SetFloat(key, score);
		}


	}

	/// <summary>
	/// Gets the score for level.
	/// </summary>
	/// <returns>The score for level.</returns>
	public static float GetScoreForLevel(int packId, int levelId)
	{
		string key = ScorePrefix + GetKeyFromLevelId(packId, levelId);
		float score = PlayerPrefs.GetFloat(key, 0);
		return score;
	}
}
