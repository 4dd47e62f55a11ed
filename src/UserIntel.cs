/*
 * Tracks usage stats in PlayerPrefs: first launch date, session count, total time in focus and
 * whether the user has rated. A session starts in Start and each time the app regains focus. Its
 * length is added to the total when focus is lost. The per-session game count is kept only in
 * memory.
 */
using UnityEngine;
using System.Globalization;
using System;

public class UserIntel : Singleton<UserIntel>
{
	private const string Key_FirstSessionDateTime = "FirstSessionDateTime";
	/// <summary>
	/// Represents the number of sessions opened by the user.
	/// </summary>
	private const string Key_NumberOfSessions = "NumberOfSessions";
	/// <summary>
	/// Time spent in game by the user. Between two launches (changing focus)
	/// </summary>
	private const string Key_TotalTimeSpent = "TotalTimeSpent";

	private const string Key_AlreadyRated = "AlreadyRated";

	const string FMT = "O" ;

	public static UserIntel Instance;

	private float m_SessionStartTime;
	private int m_GameSinceSessionStart;

	public float CurrentSessionDuration
	{
		get{
			return Time.time - m_SessionStartTime;
		}
	}

	public int GamesPlayedSinceSessionStart
	{
		get{
			return m_GameSinceSessionStart;
		}
	}

	/// <summary>
	/// Gets the date of the first session.
	/// </summary>
	/// <value>The first session date time.</value>
	public DateTime FirstSessionDateTime
	{
		get{
			// When no first date is stored yet, the current time is used, so the result is now.
			// The "O" round-trip format is written and then parsed with the invariant culture, so
			// the stored text reads back the same on any device.
			string str = PlayerPrefs.GetString(Key_FirstSessionDateTime, System.DateTime.Now.ToString (FMT));

			DateTime dt = DateTime.ParseExact(str, FMT, System.Globalization.CultureInfo.InvariantCulture);

			return dt;
		}
	}

	public bool AlreadyRated
	{
		get {
			int rated = PlayerPrefs.GetInt(Key_AlreadyRated, 0);

			if(rated == 1) return true;

			return false;
		}
	}

	public void PlayerRatedGame()
	{
		PlayerPrefs.SetInt(Key_AlreadyRated, 1);
	}
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			Debug.Log("First session was : "+FirstSessionDateTime);
			Debug.Log("Number of sessions : "+SessionCount);
			Debug.Log("Total time spent : "+TotalTimeSpent);
			Debug.Log("Games played since session start : "+GamesPlayedSinceSessionStart);
		}
	}

	public int SessionCount
	{
		get{
			if (PlayerPrefs.HasKey(Key_NumberOfSessions))
			{
				int sessions = PlayerPrefs.GetInt(Key_NumberOfSessions, 0);
				return sessions;
			}
			return 0;
		}
	}

	public int DaysSinceFirstLaunch
	{
		get {
			// .Days truncates; e.g. 1 day and 23 hours ago gives 1.
			return (DateTime.Now - FirstSessionDateTime).Days;
		}
	}

	/// <summary>
	/// Gets the total time spent in game by the user. Between two launches (changing focus)
	/// </summary>
	public float TotalTimeSpent
	{
		get{
			return PlayerPrefs.GetFloat(Key_TotalTimeSpent, 0);
		}
	}

	void Awake()
	{
		// The first instance to wake is kept, and any later one destroys itself.
		if (Instance == null)
		{
			Instance = this;
		}else{
			Debug.LogWarning("[UserIntel] Another instance of Singleton already exists. Destroying this.");
			Destroy(gameObject);
			Destroy(this);
		}
	}

	void Start () 
	{
		// Keeps the tracker alive across scene loads.
		DontDestroyOnLoad(this);
		DontDestroyOnLoad(gameObject);


		// Stores the first launch date only if none exists, then counts this launch as a session.
		RegisterFirstSessionTime();
		StartSession();
	}

	void OnApplicationFocus(bool focus)
	{
		if (focus)
		{
			StartSession();
		}else{
			EndSession();
		}
	}

	void RegisterFirstSessionTime()
	{
		if (PlayerPrefs.HasKey(Key_FirstSessionDateTime))
		{
			Debug.Log("[UserIntel] User is a returning user.");
		}else{
			string str = System.DateTime.Now.ToString (FMT);
			PlayerPrefs.SetString(Key_FirstSessionDateTime, str);
		}
	}

	void RegisterSession()
	{
		// The stored count is read and written back one higher; e.g. 4 becomes 5.
		PlayerPrefs.SetInt(Key_NumberOfSessions, SessionCount+1);
	}

	void StartSession()
	{
		m_SessionStartTime = Time.time;
		RegisterSession();
	}

	void EndSession()
	{
		// Time.time is scaled game time, so slow motion shortens the recorded duration.
		float currentSessionDuration = Time.time - m_SessionStartTime;
		float totalTimeSpent = this.TotalTimeSpent;
		PlayerPrefs.SetFloat(Key_TotalTimeSpent, totalTimeSpent + currentSessionDuration);
	}

	public float AverageSessionTime
	{
		get{
			float totalDuration = this.TotalTimeSpent;
			float numberOfSessions = this.SessionCount;
			// e.g. 600 seconds over 4 sessions gives 150.
			float averageSessionDuration = totalDuration / numberOfSessions;
			return averageSessionDuration;
		}
	}

	public void StartGameplay()
	{
		// This count is not saved and is not reset by StartSession.
		m_GameSinceSessionStart++;
	}
}
