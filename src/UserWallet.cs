using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Manages user's money. Not to be attached to a game object. Acts as if it were a static class.
/// Adding money, removing money, etc. is handled here.
/// </summary>  
public class UserWallet : MonoBehaviour 
{
	/// <summary>
	/// Only a cache. Every read and write goes back to PlayerPrefs.
	/// </summary>
	static int m_CurrentBalance = 0;
	public static int CurrentBalance
	{
		get{
			m_CurrentBalance = PlayerPrefs.GetInt("currentBalance");
			return m_CurrentBalance;
		}
	}
	/// <summary>
	/// For debug purposes only, DO NOT USE !!
	/// </summary>
	public static int AbsoluteBalance
	{
		get{
			int i = PlayerPrefs.GetInt("absoluteBalance");
			return i;
		}
	}

	/// <summary>
	/// The raw item id is the key. Any non-zero stored value counts as purchased.
	/// </summary>
	public static bool IsPurchased(string itemId)
	{
		if (PlayerPrefs.GetInt(itemId) == 0)
		{
			return false;
		}else{
			return true;
		}
	}

	/// <summary>
	/// Adds money to balance.
	/// </summary>
	public static void AddMoneyToBalance(int n)
	{
		if( n < 0)
		{
			Debug.LogError("[UserWallet] Can't add a negative value to balance");
			return;
		} 
		m_CurrentBalance = PlayerPrefs.GetInt("currentBalance");
		m_CurrentBalance += n;


		Debug.Log("Money added");

		PlayerPrefs.SetInt("currentBalance", m_CurrentBalance);
		// absoluteBalance only ever grows. Removals and SetUserBalance leave it unchanged.
		int m_AbsoluteBalance = PlayerPrefs.GetInt("absoluteBalance");
		m_AbsoluteBalance += n;
		PlayerPrefs.SetInt("absoluteBalance", m_AbsoluteBalance);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Removes money from balance.
	/// </summary>
	public static void RemoveMoneyFromBalance(int n)
	{
		if( n < 0)
		{
			Debug.LogError("[UserWallet] Can't remove negative value to balance");
			return;
		} 
		m_CurrentBalance = PlayerPrefs.GetInt("currentBalance");
		// There is no funds check, so the balance can go negative.
		m_CurrentBalance -= n;
		
		PlayerPrefs.SetInt("currentBalance", m_CurrentBalance);
		// Saved immediately so the balance change is flushed to disk.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Sets the user balance. Use with caution. Use for debug purposes only.
	/// </summary>
	/// <param name="n">The new balance</param>
	public static void SetUserBalance(int n)
	{
		m_CurrentBalance = n;
		PlayerPrefs.SetInt("currentBalance", m_CurrentBalance);
		PlayerPrefs.Save();
	}
}
