/*
 * Drives the Gameplay room: first and second launches, the tutorial, moving the cat by tapping the
 * floor, petting it, and using the basket and the toy. State is read from the cat's Animator bools
 * (Walking, Running, Caresse, Sleeping, Playing), its x position, its levels, the sound source,
 * and which objects are on screen.
 */
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoomTests : GameTest
{
	/// <summary>
	/// Read from the current pet on each access.
	/// </summary>
	static Animator Body { get { return Cat.GetComponent<Animator>(); } }
	/// <summary>
	/// Get asserts the object is on screen before returning its component.
	/// </summary>
	static AudioSource Sound { get { return Get<AudioSource>("SoundManager"); } }

	[Fact]
	public void FirstLaunchGivesTheCatItsStartingValuesTheTutorialAndTheDailyReward()
	{
		Play("press MenuScript Play");
		Assert.Equal(80f, Cat.CurrentFoodLevel);
		Assert.Equal(80f, Cat.CurrentWaterLevel);
		Assert.Equal(80f, Cat.CurrentFunLevel);
		// The ears must use one of the dark colours, and the body must use the CatColors entry at
		// the same index.
		int colour = PetManager.Instance.DarkCatColors.IndexOf(Get<SpriteRenderer>("Cat/Ears").color);
		Assert.True(colour >= 0);
		Assert.Equal(PetManager.Instance.CatColors[colour], Get<SpriteRenderer>("Cat/Body").color);
		// 500 coins before the first daily reward is claimed; the room opens on hint 1, with the
		// reward panel up and no HUD.
		Assert.Equal(500, UserWallet.CurrentBalance);
		Assert.Equal("500", Get<Text>("Money Widget/Coins").text);
		Assert.True(Shown("Tutorial/Hint 1"));
		Assert.True(Shown("Panel Daily Reward/Available"));
		Assert.False(Shown("Panel HUD"));
	}

	[Fact]
	public void SecondLaunchKeepsTheCatShowsTheHUDAndNoTutorial()
	{
		EnterRoom();
		Color colour = Get<SpriteRenderer>("Cat/Body").color;
		// Food near 80 lights up to Bar 4 but not Bar 5.
		Assert.True(Shown("Panel HUD/Food Gauge/Bar 4"));
		Assert.False(Shown("Panel HUD/Food Gauge/Bar 5"));
		Play("focus off");
		string save = Path.Combine(Folder, "ptdata.txt");
		JsonNode cat = JsonNode.Parse(File.ReadAllText(save));
		// Written after focus off has saved the file, so the next launch loads food at 30.
		cat["CurrentFoodLevel"] = 30;
		File.WriteAllText(save, cat.ToJsonString());

		Restart();
		Play("press MenuScript Play", "wait 0.2");
		Assert.True(Shown("Panel HUD"));
		Assert.False(Shown("Panel Daily Reward"));
		Assert.False(Shown("Tutorial"));
		// 520 from the reward claimed in EnterRoom; on the same day the reward panel does not come
		// back.
		Assert.Equal(520, UserWallet.CurrentBalance);
		Assert.Equal(colour, Get<SpriteRenderer>("Cat/Body").color);
		// Food at 30 lights up to Bar 2; water, which was not edited, still reaches Bar 4.
		Assert.True(Shown("Panel HUD/Food Gauge/Bar 2"));
		Assert.False(Shown("Panel HUD/Food Gauge/Bar 3"));
		Assert.True(Shown("Panel HUD/Water Gauge/Bar 4"));
	}

	[Fact]
	public void TutorialTapsWalkThroughItsStepsAndHelpReplaysIt()
	{
		// During the tutorial each floor tap moves to the next hint instead of walking the cat;
		// the third tap ends it.
		Play("press MenuScript Play", "press UIGameplayController ShowHUD", "tap 2 -3");
		Assert.True(Shown("Tutorial/Hint 2"));
		Assert.False(Shown("Tutorial/Hint 1"));
		Assert.False(Body.GetBool("Walking"));
		Play("tap 2 -3");
		Assert.True(Shown("Tutorial/Hint 3"));
		Play("tap 2 -3");
		Assert.False(Shown("Tutorial"));

		Play("press PetManager RewatchTutorial");
		Assert.True(Shown("Tutorial/Hint 1"));
	}

	[Fact]
	public void TappingTheFloorWalksTheCatThereAndTappingNearAgainRuns()
	{
		EnterRoom();
		// The cat starts at x 0; it reaches x 2 within 2.2 s, and the position is compared to two
		// decimals.
		Play("tap 2 -3");
		Assert.True(Body.GetBool("Walking"));
		Play("wait 2.2");
		Assert.False(Body.GetBool("Walking"));
		Assert.Equal(2f, Cat.transform.position.x, 2);

		// A tap 0.5 away sets Running instead of Walking and is reached within 0.5 s; the later
		// tap at -3.2, 5.7 away, walks again.
		Play("tap 2.5 -3");
		Assert.True(Body.GetBool("Running"));
		Assert.False(Body.GetBool("Walking"));
		Play("wait 0.5");
		Assert.False(Body.GetBool("Running"));
		Assert.Equal(2.5f, Cat.transform.position.x, 2);

		Play("tap -3.2 -3");
		Assert.True(Body.GetBool("Walking"));
		Assert.False(Body.GetBool("Running"));
	}

	[Fact]
	public void TapsOnTheRoomAreIgnoredUnderAPanel()
	{
		EnterRoom();
		// While the shop is open, neither the floor tap nor the toy tap reaches the cat, which is
		// still at x 0 after 3 s.
		Play("press UIGameplayController ShowShop", "tap 2 -3", "tap Toy", "wait 3");
		Assert.False(Body.GetBool("Walking"));
		Assert.False(Body.GetBool("Playing"));
		Assert.Equal(0f, Cat.transform.position.x);
	}

	[Fact]
	public void HoldingTheCatCaressesItAndRaisesItsFun()
	{
		EnterRoom();
		float fun = Cat.CurrentFunLevel;
		// One second of holding adds about 5 fun (checked between 4 and 6) and plays the purr
		// clip.
		Play("hold Cat 1");
		Assert.True(Body.GetBool("Caresse"));
		Assert.True(Sound.isPlaying);
		Assert.Equal("Purr", Sound.clip.name);
		Assert.InRange(Cat.CurrentFunLevel, fun + 4, fun + 6);
		Play("wait 0.2");
		// The fun gauge catches up 0.2 s later.
		Assert.True(Shown("Panel HUD/Fun Gauge/Bar 5"));
		Play("wait 1");
		Assert.False(Body.GetBool("Caresse"));
		Assert.False(Sound.isPlaying);
	}

	[Fact]
	public void CaresseIsCappedAndStopsHalfASecondAfterRelease()
	{
		EnterRoom();
		Play("hold Cat 10");
		// Ten seconds of holding stops fun at the 100 cap.
		Assert.Equal(100f, Cat.CurrentFunLevel);
		// Caresse is still set 0.4 s after release and cleared by 0.6 s.
		Play("wait 0.4");
		Assert.True(Body.GetBool("Caresse"));
		Play("wait 0.2");
		Assert.False(Body.GetBool("Caresse"));
		float fun = Cat.CurrentFunLevel;
		Play("wait 1");
		// Once the caress ends, normal decay lowers fun again.
		Assert.True(Cat.CurrentFunLevel < fun);
	}

	[Fact]
	public void TappingTheBasketSendsTheCatToSleepThereAndAMoveWakesIt()
	{
		EnterRoom();
		Play("tap Basket");
		Assert.True(Body.GetBool("Walking"));
		// The basket front is hidden while the cat walks there and shown again once it sleeps at x
		// -2.4, with the snore clip playing.
		Assert.False(Shown("Basket/Basket Front"));
		Play("wait 2.6");
		Assert.True(Body.GetBool("Sleeping"));
		Assert.False(Body.GetBool("Walking"));
		Assert.Equal(-2.4f, Cat.transform.position.x, 2);
		Assert.True(Shown("Basket/Basket Front"));
		Assert.Equal("Snore", Sound.clip.name);
		Assert.True(Sound.isPlaying);

		// A floor tap wakes the cat, hides the basket front and stops the snore.
		Play("tap 1 -3");
		Assert.False(Body.GetBool("Sleeping"));
		Assert.False(Shown("Basket/Basket Front"));
		Assert.False(Sound.isPlaying);
	}

	[Fact]
	public void TappingTheToySendsTheCatToPlayForTheToysFun()
	{
		EnterRoom();
		// Read before the tap; fun is read just after the tap, so only the toy's amount and decay
		// change it.
		int amount = Get<Toy>("Toy").FunOnInteraction;
		Play("tap Toy");
		float fun = Cat.CurrentFunLevel;
		Play("wait 2.6");
		Assert.True(Body.GetBool("Playing"));
		Assert.Equal(2.4f, Cat.transform.position.x, 2);
		// The lower bound leaves 0.2 for 2.6 s of fun decay at 0.035 per second, about 0.09.
		Assert.InRange(Cat.CurrentFunLevel, fun + amount - 0.2f, fun + amount);
		Assert.True(Shown("Cat/Happy Face"));
	}
}
