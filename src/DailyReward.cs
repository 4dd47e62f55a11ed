using UnityEngine;
using System.IO;
using UnityEngine.UI;
using System;
using System.Globalization;

public class DailyReward : MonoBehaviour
{
	private const string SaveFileName = "dr.txt";
	/// <summary>
	/// The round-trip "O" format is used for both writing and ParseExact, so both must change
	/// together.
	/// </summary>
	private const string FMT = "O";

	public static DailyReward Instance;

	public DateTime LastRewardDate;
	public DateTime LastScreenshotRewardDate;
	public int ConsecutiveDays;

	JSONObject sav;

	void Awake()
	{
		Instance = this;
		// Saved state is loaded before any other object's Start reads it.
		Instance.LoadLocally ();
	}


	/// <summary>
	/// Saves when focus is lost and reloads when it returns, so the file stays the source of truth.
	/// </summary>
	void OnApplicationFocus(bool focused)
	{
		Debug.Log ("FOCUS : " + focused);
		if (!focused) {
			Instance.SaveLocally ();
		} else {
			Instance.LoadLocally();
		}
	}

	/// <summary>
	/// A gap of exactly one day grows the chain; a longer gap resets it to 0 before paying the
	/// reward for that day count.
	/// </summary>
	public void TryClaimDailyReward(){
		if (IsRewardAvailable ()) {
			if (IsConsecutive()) {
				// Is still consecutive
				ConsecutiveDays ++;
			} else {
				// ConsecutiveChain broken
				ConsecutiveDays = 0;
			}
		
			AttributeReward ();
		}
	}

	public bool IsRewardAvailable(){
		if (GetTotalDaysSinceLastReward() > 0) {
			return true;
		}
		return false;
	}

	public bool IsConsecutive(){
		if (GetTotalDaysSinceLastReward() == 1) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same year: day 40 minus day 38 gives 2. Dec 31 to Jan 1 gives 1. Any other year change gives
	/// 5, which only needs to exceed 1. An unset date is year 1, so the first reward is available.
	/// </summary>
	public int GetTotalDaysSinceLastReward(){

		int total = 0;

		if (DateTime.Now.Year == LastRewardDate.Year) {
			// Same year, so we only check the day of the years to see the particular diff
			total = DateTime.Now.DayOfYear - LastRewardDate.DayOfYear;
		} else {
			// Not the same year, can be superior to 1
			if (DateTime.Now.DayOfYear == 1) {
				// We suppose that 1 is minimum
				if(LastRewardDate.Date == DateTime.Now.Date.AddDays(-1)){
					
					total = 1;
				}else{
					
					total = 5;
				}
				
			} else {
				// That clearly means that at least 2 years passed, so diff is above 365 obviously
				total = 5;
			}
		}

		return total;
	}

	/// <summary>
	/// Same day-gap rule as GetTotalDaysSinceLastReward, applied to the screenshot date.
	/// </summary>
	public int GetTotalDaysSinceLastScreenshot(){

		int total = 0;

		if (DateTime.Now.Year == LastScreenshotRewardDate.Year) {
			// Same year, so we only check the day of the years to see the particular diff
			total = DateTime.Now.DayOfYear - LastScreenshotRewardDate.DayOfYear;
		} else {
			// Not the same year, can be superior to 1
			if (DateTime.Now.DayOfYear == 1) {
				// We suppose that 1 is minimum
				if(LastScreenshotRewardDate.Date == DateTime.Now.Date.AddDays(-1)){
					
					total = 1;
				}else{
					
					total = 5;
				}
				
			} else {
				// That clearly means that at least 2 years passed, so diff is above 365 obviously
				total = 5;
			}
		}
		
		return total;
	}


	/// <summary>
	/// Pays first, then stamps the date and saves, so a relaunch cannot claim the same day twice.
	/// </summary>
	public void AttributeReward(){
		UserWallet.AddMoneyToBalance (PetManager.Instance.GetRewardForDayN (ConsecutiveDays));
		LastRewardDate = DateTime.Now;
		SaveLocally ();
	}

	public void ScreenshotRewardGiven(){
		LastScreenshotRewardDate = DateTime.Now;
		SaveLocally ();
	}

	public JSONObject ToJSON(){
		JSONObject j = new JSONObject ();
		j.AddField ("LastRewardDate", LastRewardDate.ToString(FMT));
		j.AddField ("LastScreenshotRewardDate", LastScreenshotRewardDate.ToString(FMT));
		j.AddField ("ConsecutiveDays", ConsecutiveDays);
		
		Debug.Log ("JSON Result : " + j.ToString (true));
		
		return j;
	}
	
	public void SaveLocally(){
		
		string filePath = Path.Combine(Application.persistentDataPath, SaveFileName);
		
		using (StreamWriter sw = new StreamWriter(filePath)) {

			sw.Write( ToJSON().ToString(true) );
		}
		
		Debug.Log ("Saved to : " + filePath);
	}

	/// <summary>
	/// All three fields must be present and in FMT format, or parsing throws.
	/// </summary>
	public void FillValuesFromJSON(JSONObject json){
		LastRewardDate = DateTime.ParseExact (json.GetField ("LastRewardDate").str, FMT, CultureInfo.InvariantCulture);
		LastScreenshotRewardDate = DateTime.ParseExact (json.GetField ("LastScreenshotRewardDate").str, FMT, CultureInfo.InvariantCulture);
		ConsecutiveDays = (int)json.GetField ("ConsecutiveDays").n;
	}
	
	public void LoadLocally(){
		
		string filePath = Path.Combine(Application.persistentDataPath, SaveFileName);
		
		if (File.Exists (filePath)) {
			using (StreamReader sr = File.OpenText(filePath)) {
								
				JSONObject savedJson = new JSONObject(sr.ReadToEnd(), -2 ,false,false);

				FillValuesFromJSON(savedJson);
			}
		} else {
			Debug.Log ("Could not Open the file: "+filePath+" for reading.");
		}
	}
}
