/*
 * Owns the current pet and wires it to gauges, sounds, saving, notifications, ads and the
 * tutorial. Awake registers Instance and refreshes the gauges every 0.1 seconds; Start loads the
 * save, applies decay for time away, sets first-launch values and starts the tutorial and ads.
 * Item and toy calls forward to the pet with a sound, and focus changes save or reload the pet.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pet manager.
/// </summary>
public class PetManager : MonoBehaviour 
{
	 public static PetManager Instance;

	 #region Level System
	 public int MaxFoodLevel = 100, 
	 			MaxFunLevel = 100, 
				MaxWaterLevel = 100;
	 #endregion

	 #region Sounds
	 public AudioClip FoodSound, WaterSound, FunSound;

	 #endregion

	 #region Daily Rewards
	 public List<int> ConsecutiveDaysRewards = new List<int> ();
	 #endregion

	 #region Colors
	 public List<Color> CatColors = new List<Color> (),
	 					DarkCatColors = new List<Color> (),
	 					OptionColors = new List<Color> ();
	 #endregion
	 
		public Pet CurrentPet;

		public Jauge FoodSlider, WaterSlider, FunSlider;

		private void Awake()
		{
			Instance = this;

			InvokeRepeating("UpdateSlidersWithPetValues", 0,0.1f);
		}

		private void Start()
		{
				// Order matters: load, apply time away, then first-launch defaults, which override
				// the first two on a first run.
				CurrentPet.LoadLocally();
				
				CurrentPet.UpdateValuesWithPassedTime();

				FirstLaunchValues();

				TutorialManager.Instance.StartSequenceByName("FullTuto", false);

				// An interstitial shows when the session count is a multiple of 3, such as 3 or 6,
				// then one every 180 seconds.
				if(UserIntel.Instance != null && UserIntel.Instance.SessionCount % 3 == 0)
				{
					PromoManager.Instance.ShowInterstitial();
				}

				InvokeRepeating("StartInterstitial", 180, 180);
		}


		public void RewatchTutorial()
		{
			TutorialManager.Instance.StartSequenceByName("FullTuto", true);
		}

		public void StartInterstitial()
		{
			PromoManager.Instance.ShowInterstitial();
		}

		/// <summary>
		/// Initialize default values in first launch
		/// </summary>
		private void FirstLaunchValues()
		{
			// First run gives 80 in each meter, a random color and a 500 balance, then sets the
			// flag so it never repeats.
			if(PlayerPrefs.GetInt("AlreadyLaunched", 0) == 0)
			{
				CurrentPet.CurrentFunLevel = 80;
				CurrentPet.CurrentFoodLevel = 80;
				CurrentPet.CurrentWaterLevel= 80;

				CurrentPet.ApplyRandomColorToRenderers();
				UserWallet.SetUserBalance(500);
				PlayerPrefs.SetInt("AlreadyLaunched", 1);
			}
		}

		/// <summary>
		/// Moves the pet.
		/// </summary>
		/// <param name="pos">Position.</param>
		public void MovePet(Vector3 pos)
		{
				CurrentPet.MoveTo(pos);
		}

		public void GoToSleep(Basket b)
		{
				CurrentPet.GoToSleep(b);
		}

		public void GoPlay(Toy t)
		{
				CurrentPet.GoPlay(t);
		}

		public int GetRewardForDayN(int n)
		{
			// Days past the list's end reuse the last reward: with 5 entries, day 2 gives index 2
			// and day 9 gives index 4. The list needs an entry.
			if(n < ConsecutiveDaysRewards.Count - 1)
				return ConsecutiveDaysRewards[n];
		  		return ConsecutiveDaysRewards[ConsecutiveDaysRewards.Count - 1];
		}
		
		public void GiveFood(Food f)
		{
			SoundManager.Instance.Play(FoodSound);
			// An item adds both its main amount and its fun amount.
			CurrentPet.GiveFood(f.FoodAmount);
			CurrentPet.GiveFun(f.FunAmount);
		}

		public void GiveWater(Drink w)
		{
			SoundManager.Instance.Play(WaterSound);
			CurrentPet.GiveWater(w.WaterAmount);
			CurrentPet.GiveFun(w.FunAmount);
		}

		public void GiveFun(int n)
		{
			SoundManager.Instance.Play(FunSound);
			CurrentPet.GiveFun(n);
		}


		private void OnApplicationFocus(bool focused)
		{
			Debug.Log("FOCUS : " + focused);
				// Losing focus saves and schedules notifications from the time until each meter is
				// low; regaining focus cancels them, reloads the file and applies decay for the
				// time away.
				if(!focused)
				{
						CurrentPet.SaveLocally();

						//Schedule notifications for local notifications
						ScheduleLocalNotifications();
				}else
				{
				NotificationManager.Instance.CancellAllNotifications();
						CurrentPet.LoadLocally();
						CurrentPet.UpdateValuesWithPassedTime();
				}
		}


		public void UpdateSlidersWithPetValues()
		{
			FunSlider.SetJaugeValue(CurrentPet.CurrentFunLevel);
			FoodSlider.SetJaugeValue(CurrentPet.CurrentFoodLevel);
			WaterSlider.SetJaugeValue(CurrentPet.CurrentWaterLevel);
		}


		public void ScheduleLocalNotifications()
		{
			NotificationManager.Instance.ScheduleAllNotifications(CurrentPet.GetTimeBeforeFoodIsLow(),CurrentPet.GetTimeBeforeWaterIsLow(),CurrentPet.GetTimeBeforeFunIsLow());
		}

		public void ApplyRandomColorToRenderersFromShop()
		{
			// A random recolor costs 50; a shorter balance opens the IAP screen instead.
			if(UserWallet.CurrentBalance >= 50)
			{
				SoundManager.Instance.Play(ShopManager.Instance.BuySound);
				UserWallet.RemoveMoneyFromBalance(50);
				CurrentPet.ApplyRandomColorToRenderers();
				UIGameplayController.Instance.ShowHUD();
			}else
			{
				UIGameplayController.Instance.ShowIAP();
			}

		}

}
