/*
 * Schedules local notifications for food, water and fun through UM_NotificationController, titled
 * with the game's name. A delay of zero picks a fixed left-without message, and any other delay
 * picks a random line from the matching list. French strings are used when MultiLangManager
 * reports French, English ones otherwise. Nothing is scheduled while UserConfig.Notification is
 * off.
 */
using UnityEngine;
using System.Collections.Generic;

public class NotificationManager : MonoBehaviour
{
	public static NotificationManager Instance;

	public string LeftWithoutFood, LeftWithoutFun, LeftWithoutWater;
	public string LeftWithoutFoodFR, LeftWithoutFunFR, LeftWithoutWaterFR;

	public List<string> DailyRewardAvailable = new List<string>();
	public List<string> HungryMessages = new List<string>();
	public List<string> ThirstyMessages = new List<string>();
	public List<string> BoredMessages = new List<string>();
	public List<string> ForgotMessages = new List<string>();

	public List<string> DailyRewardAvailableFR = new List<string>();
	public List<string> HungryMessagesFR = new List<string>();
	public List<string> ThirstyMessagesFR = new List<string>();
	public List<string> BoredMessagesFR = new List<string>();
	public List<string> ForgotMessagesFR = new List<string>();

	void Awake(){
		Instance = this;
	}

	public void CancellAllNotifications(){
		UM_NotificationController.instance.CancelAllLocalNotifications ();
	}

	/// <summary>
	/// Food is always scheduled, while water and fun are scheduled only when their delay is more
	/// than 300 seconds from food's. Example: food 3600, water 3800 and fun 4000 give differences
	/// of 200 and 400, so water is dropped and fun is kept. Water and fun are never compared with
	/// each other, so those two may still arrive close together.
	/// </summary>
	public void ScheduleAllNotifications(int foodSeconds, int waterSeconds, int funSeconds){


		ScheduleFoodNotification (foodSeconds);
		if (Mathf.Abs(foodSeconds - waterSeconds) > 5 * 60) { // At least 5 mins between them
			ScheduleWaterNotification (waterSeconds);
		} 
		if (Mathf.Abs(foodSeconds - funSeconds) > 5 * 60) { // At least 5 mins between them
			ScheduleFunNotification (funSeconds);
		}
	}

	public void ScheduleFoodNotification(int seconds){

		// Each Schedule method checks this itself, so callers need not check the setting first.
		if (!UserConfig.Notification) {
			return;
		}

		// A zero delay uses the fixed LeftWithoutFood text rather than a random hungry line.
		if (seconds == 0) {

			if (MultiLangManager.Instance.CurrentLanguage == MultiLangManager.Language.FRENCH) {
				UM_NotificationController.instance.ScheduleLocalNotification (GameConstants.Instance.GameName, LeftWithoutFoodFR, seconds);
			} else {
				UM_NotificationController.instance.ScheduleLocalNotification (GameConstants.Instance.GameName, LeftWithoutFood, seconds);
			}
		} else {
			string message;

			if (MultiLangManager.Instance.CurrentLanguage == MultiLangManager.Language.FRENCH) {
				// The integer Random.Range excludes its upper bound, so any index from 0 to
				// Count−1 can be drawn.
				message = HungryMessagesFR [UnityEngine.Random.Range (0, HungryMessagesFR.Count)];
			} else {
				message = HungryMessages [UnityEngine.Random.Range (0, HungryMessages.Count)];
			}

			UM_NotificationController.instance.ScheduleLocalNotification (GameConstants.Instance.GameName, message, seconds);
		}
	}

	/// <summary>
	/// Same flow as the food method, using LeftWithoutWater and ThirstyMessages.
	/// </summary>
	public void ScheduleWaterNotification(int seconds){

		if (!UserConfig.Notification) {
			return;
		}

		if (seconds == 0) {
			if (MultiLangManager.Instance.CurrentLanguage == MultiLangManager.Language.FRENCH) {
				UM_NotificationController.instance.ScheduleLocalNotification (GameConstants.Instance.GameName, LeftWithoutWaterFR, seconds);
			} else {
				UM_NotificationController.instance.ScheduleLocalNotification (GameConstants.Instance.GameName, LeftWithoutWater, seconds);
			}

		} else {
			string message;
			
			if (MultiLangManager.Instance.CurrentLanguage == MultiLangManager.Language.FRENCH) {
				message = ThirstyMessagesFR [UnityEngine.Random.Range (0, ThirstyMessagesFR.Count)];
			} else {
				message = ThirstyMessages [UnityEngine.Random.Range (0, ThirstyMessages.Count)];
			}
			UM_NotificationController.instance.ScheduleLocalNotification (GameConstants.Instance.GameName, message, seconds);
		}
	}

	/// <summary>
	/// Same flow again, using LeftWithoutFun and BoredMessages.
	/// </summary>
	public void ScheduleFunNotification(int seconds){

		if (!UserConfig.Notification) {
			return;
		}

		if (seconds == 0) {
			if (MultiLangManager.Instance.CurrentLanguage == MultiLangManager.Language.FRENCH) {
				UM_NotificationController.instance.ScheduleLocalNotification (GameConstants.Instance.GameName, LeftWithoutFunFR, seconds);
			} else {
				UM_NotificationController.instance.ScheduleLocalNotification (GameConstants.Instance.GameName, LeftWithoutFun, seconds);
			}

		} else {
			string message;
			
			if (MultiLangManager.Instance.CurrentLanguage == MultiLangManager.Language.FRENCH) {
				message = BoredMessagesFR [UnityEngine.Random.Range (0, BoredMessagesFR.Count)];
			} else {
				message = BoredMessages [UnityEngine.Random.Range (0, BoredMessages.Count)];
			}

			UM_NotificationController.instance.ScheduleLocalNotification (GameConstants.Instance.GameName, message, seconds);
		}
	}
}
