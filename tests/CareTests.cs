/*
 * Tests the cat's three needs: buying food and drink at the bowls, decay over time, the face
 * shown, the notifications scheduled on focus loss, and the reload on focus back or restart. It
 * also tests the daily reward and the money bags. Each test drives the game with Play commands,
 * then reads the pet, the wallet or what is on screen. Saves are edited between a focus off, which
 * writes them, and a focus on or restart, which reads them back, so the game takes the edited
 * values as though time had passed away.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine.UI;
using Xunit;

public class CareTests : GameTest
{
	/// <summary>Edits a save the game wrote (ptdata.txt, dr.txt) in the save folder.</summary>
	void EditSave(string file, Action<JsonNode> change)
	{
		string path = Path.Combine(Folder, file);
		// The whole file is parsed and written back, so fields the change leaves alone keep what
		// the game wrote.
		JsonNode json = JsonNode.Parse(File.ReadAllText(path));
		change(json);
		File.WriteAllText(path, json.ToJsonString());
	}

	static string DaysAgo(double days)
	{
		// Round-trip format with the local offset, so parsing it gives the same moment back.
		return DateTime.Now.AddDays(-days).ToString("O");
	}

	/// <summary>The player leaves; meanwhile the cat's needs become these; the player comes back.</summary>
	void SetNeeds(float food, float water, float fun)
	{
		// Focus off makes the game write ptdata.txt first; the edit goes over it and focus on
		// reads it back. The Last...Date fields stay as written, so almost no decay is added on
		// the way back in.
		Play("focus off");
		EditSave("ptdata.txt", j => { j["CurrentFoodLevel"] = food; j["CurrentWaterLevel"] = water; j["CurrentFunLevel"] = fun; });
		Play("focus on");
		// Clears what the reload printed, so later Log calls start from here.
		Log();
	}

	static void Near(double expected, float actual, double tolerance = 0.1)
	{
		// Both ends are inclusive: with the default 0.1, an expected 70 accepts 69.9 to 70.1.
		Assert.InRange(actual, expected - tolerance, expected + tolerance);
	}

	/// <summary>
	/// Copied into a new array on each read, so a test sees the schedule as it was at that moment.
	/// </summary>
	static UM_LocalNotification[] Notifications { get { return UM_NotificationController.instance.Scheduled.ToArray(); } }

	[Fact]
	public void BowlsOpenTheirPanelsAndAnItemBoughtTakesItsPriceAndRaisesTheLevels()
	{
		EnterRoom();
		SetNeeds(40, 40, 50);
		Play("tap Food Bowl");
		Assert.True(Shown("Panel Food"));
		Assert.Equal("20", Get<Text>("Panel Food/Fish/Price").text);
		Play("press Panel Food/Fish Action");
		// EnterRoom claimed the first daily reward (500 to 520); the fish costs 20, so 500 is
		// left, food goes 40 to 70 and fun 50 to 55.
		Assert.Equal(500, UserWallet.CurrentBalance);
		Near(70, Cat.CurrentFoodLevel);
		Near(55, Cat.CurrentFunLevel);

		Play("press UIGameplayController ShowHUD", "tap Water Bowl");
		Assert.True(Shown("Panel Drink"));
		Play("press Panel Drink/Milk Action");
		// Milk costs 40 (500 to 460), adds 50 water (40 to 90) and 10 fun (55 to 65).
		Assert.Equal(460, UserWallet.CurrentBalance);
		Near(90, Cat.CurrentWaterLevel);
		Near(65, Cat.CurrentFunLevel);
	}

	[Fact]
	public void ShortOfCoinsAnItemOpensTheCoinsPanelAndLevelsStopAtTheMaximum()
	{
		EnterRoom();
		Play("press UIGameplayController ShowShopCategory 2", "press Panel Shop Category/Accessories/Hat Action", "press Panel Shop Category/Accessories/Bow Action");
		// From 520, the hat at 300 and the bow at 200 leave 20 coins.
		Assert.Equal(20, UserWallet.CurrentBalance);
		float food = Cat.CurrentFoodLevel;

		Play("press UIGameplayController ShowHUD", "tap Food Bowl", "press Panel Food/Cake Action");
		// The cake costs more than 20, so the coins panel replaces the food panel and nothing is
		// taken or eaten.
		Assert.True(Shown("Panel IAP"));
		Assert.False(Shown("Panel Food"));
		Assert.Equal(20, UserWallet.CurrentBalance);
		Near(food, Cat.CurrentFoodLevel);

		Play("press UIGameplayController ShowHUD", "tap Food Bowl", "press Panel Food/Fish Action");
		Assert.Equal(0, UserWallet.CurrentBalance);
		// The 20-coin fish empties the wallet; food near 80 plus 30 would pass 100 and is held at
		// 100.
		Assert.Equal(100, Cat.CurrentFoodLevel);
	}

	[Fact]
	public void NeedsDecayEverySecondTheSadFaceShowsUnderAThresholdAndTheHappyOneAfterCare()
	{
		EnterRoom();
		SetNeeds(60, 25.2f, 60);
		Assert.True(Shown("Cat/Normal Face"));
		Play("wait 4");
		// Decay per second is 0.045 food, 0.09 water and 0.035 fun. After 4 s water is 25.2 - 0.36
		// = 24.84, under its threshold of 25, so the sad face shows.
		Near(60 - 4 * 0.045, Cat.CurrentFoodLevel, 0.05);
		Near(25.2 - 4 * 0.09, Cat.CurrentWaterLevel, 0.1);
		Near(60 - 4 * 0.035, Cat.CurrentFunLevel, 0.04);
		Assert.True(Shown("Cat/Sad Face"));
		Assert.False(Shown("Cat/Normal Face"));

		Play("tap Water Bowl", "press Panel Drink/Water Action");
		Assert.True(Shown("Cat/Happy Face"));
		Assert.False(Shown("Cat/Sad Face"));
		// The happy face does not stay: after a second drink and another 4 s the normal face is
		// back.
		Play("wait 4", "press UIGameplayController ShowHUD", "tap Water Bowl", "press Panel Drink/Water Action", "wait 4");
		Assert.False(Shown("Cat/Happy Face"));
		Assert.True(Shown("Cat/Normal Face"));
	}

	[Fact]
	public void TheSadFaceShowsUnderEachNeedsThreshold()
	{
		EnterRoom();
		// Each triple puts one need just under its threshold (25 food, 25 water, 40 fun) while the
		// other two stay just over.
		foreach (float[] low in new[] { new[] { 24f, 26, 41 }, new[] { 26f, 24, 41 }, new[] { 26f, 26, 39 } })
		{
			// Resetting above every threshold first checks that the face returns to normal before
			// the next low value.
			SetNeeds(26, 26, 41);
			Assert.True(Shown("Cat/Normal Face"));
			Assert.False(Shown("Cat/Sad Face"));
			SetNeeds(low[0], low[1], low[2]);
			Assert.True(Shown("Cat/Sad Face"));
		}
	}

	[Fact]
	public void FocusLostSavesAndSchedulesNotificationsAndFocusBackOrARestartLoadsItDecayedByTheTimeAway()
	{
		EnterRoom();
		Cat.PetLevel = 3;
		Play("focus off");
		JsonNode saved = JsonNode.Parse(File.ReadAllText(Path.Combine(Folder, "ptdata.txt")));
		// The levels the game saved at focus off; they match the live pet to within 0.001.
		float food = (float)saved["CurrentFoodLevel"], water = (float)saved["CurrentWaterLevel"], fun = (float)saved["CurrentFunLevel"];
		Near(Cat.CurrentFoodLevel, food, 0.001);
		Assert.All(Notifications, n => Assert.Equal("My Cute Cat", n.Title));
		Assert.Equal(new[] { "Your cat is hungry!", "Your cat is thirsty!", "Your cat wants to play!" }, Notifications.Select(n => n.Message));
		// Each notification is due when its need would reach 20; for example a food level of 60
		// gives (60 - 20) / 0.045, about 889 s.
		Near((food - 20) / 0.045, Notifications[0].Seconds, 1);
		Near((water - 20) / 0.09, Notifications[1].Seconds, 1);
		Near((fun - 20) / 0.035, Notifications[2].Seconds, 1);

		// All three dates are moved 100 s back, so focus on applies 100 s of decay: 4.5 food, 9
		// water and 3.5 fun.
		EditSave("ptdata.txt", j => { foreach (string k in new[] { "LastFoodDate", "LastWaterDate", "LastFunDate" }) j[k] = DateTime.Now.AddSeconds(-100).ToString("O"); });
		Play("focus on");
		// Coming back clears every scheduled notification.
		Assert.Empty(Notifications);
		Near(food - 4.5, Cat.CurrentFoodLevel);
		Near(water - 9, Cat.CurrentWaterLevel);
		Near(fun - 3.5, Cat.CurrentFunLevel);

		// A restart reads the same save, so the decayed levels and the pet level set before focus
		// off come back.
		Restart();
		Play("press MenuScript Play");
		Near(food - 4.5, Cat.CurrentFoodLevel);
		Near(water - 9, Cat.CurrentWaterLevel);
		Near(fun - 3.5, Cat.CurrentFunLevel);
		Assert.Equal(3, Cat.PetLevel);
	}

	[Fact]
	public void NotificationsKeepFiveMinutesFromTheFoodOneSayWhenANeedIsEmptyAndSpeakFrench()
	{
		EnterRoom();
		SetNeeds(0, 60, 30);
		Play("focus off");
		// An empty need is due at once, with its own message. Water at 60 is due after 40 / 0.09,
		// about 444 s. Fun at 30 would be due after about 286 s, within five minutes of the food
		// notice, and no fun message is expected.
		Assert.Equal(0, Notifications[0].Seconds);
		Near(40 / 0.09, Notifications[1].Seconds, 2);
		Assert.Equal(new[] { "Your cat has nothing left to eat!", "Your cat is thirsty!" }, Notifications.Select(n => n.Message));

		// Set before the restart, so the relaunched game schedules French messages; the base
		// constructor sets en-US again for each test.
		CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
		Restart();
		Play("press MenuScript Play", "focus off");
		Assert.Equal(new[] { "Ton chat n'a plus rien à manger !", "Ton chat a soif !" }, Notifications.Select(n => n.Message));
	}

	[Fact]
	public void DailyRewardIsClaimableOnceADayAndTheNextDayPaysTheNextReward()
	{
		// No EnterRoom here, because the first launch must still show the reward as available.
		Play("press MenuScript Play");
		Assert.True(Shown("Panel Daily Reward/Available"));
		Play("press Panel Daily Reward TryClaimReward");
		// The first reward is 20 (500 to 520); a second claim on the same day pays nothing.
		Assert.Equal(520, UserWallet.CurrentBalance);
		Assert.True(Shown("Panel Daily Reward/Already Claimed"));
		Assert.False(Shown("Panel Daily Reward/Available"));
		Play("press Panel Daily Reward TryClaimReward");
		Assert.Equal(520, UserWallet.CurrentBalance);

		Restart();
		Play("press MenuScript Play");
		// Once the reward is claimed, a later launch on the same day skips the panel and goes to
		// the HUD.
		Assert.False(Shown("Panel Daily Reward"));
		Assert.True(Shown("Panel HUD"));

		// Moving LastRewardDate one day back makes the reward claimable again, and it pays the
		// second value, 40 (520 to 560).
		EditSave("dr.txt", j => j["LastRewardDate"] = DaysAgo(1));
		Restart();
		Play("press MenuScript Play", "press Panel Daily Reward TryClaimReward");
		Assert.Equal(560, UserWallet.CurrentBalance);
	}

	[Fact]
	public void ConsecutiveDaysFollowTheRewardTableToItsLastValueAndAMissedDayStartsAgain()
	{
		EnterRoom();
		// Four consecutive days with yesterday's claim: the panel shows 4 and the claim pays 100
		// (520 to 620).
		EditSave("dr.txt", j => { j["LastRewardDate"] = DaysAgo(1); j["ConsecutiveDays"] = 4; });
		Restart();
		Play("press MenuScript Play");
		Assert.Equal("4", Get<Text>("Panel Daily Reward/Days").text);
		Play("press Panel Daily Reward TryClaimReward");
		Assert.Equal(620, UserWallet.CurrentBalance);

		// Two days back breaks the run: the claim pays the first value again, 20, and
		// ConsecutiveDays is saved as 0.
		EditSave("dr.txt", j => j["LastRewardDate"] = DaysAgo(2));
		Restart();
		Play("press MenuScript Play", "press Panel Daily Reward TryClaimReward");
		Assert.Equal(640, UserWallet.CurrentBalance);
		Assert.Equal(0, (int)JsonNode.Parse(File.ReadAllText(Path.Combine(Folder, "dr.txt")))["ConsecutiveDays"]);
	}

	[Fact]
	public void AMoneyBagAppearsEveryThirtySecondsAndTappingItAddsItsValue()
	{
		EnterRoom();
		Restart();
		Play("press MenuScript Play", "wait 29");
		string[] bags = { "Money Bag 1", "Money Bag 2", "Money Bag 3" };
		Assert.DoesNotContain(bags, Shown);
		// No bag at 29 s and exactly one at 30 s.
		Play("wait 1");
		string bag = Assert.Single(bags, Shown);
		int value = Get<MoneyBag>(bag).Value;
		// The bag's value comes from the manager's list; tapping the bag adds that value and
		// removes the bag.
		Assert.Contains(value, MoneyBagManager.Instance.PossibleValues);
		Play("tap " + bag);
		Assert.Equal(520 + value, UserWallet.CurrentBalance);
		Assert.False(Shown(bag));
	}
}
