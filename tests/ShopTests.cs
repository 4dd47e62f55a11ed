/*
 * Tests spending and earning coins in the room: shop categories and selectors, the random colour,
 * coin packs, free-coin videos, interstitial ads by session and by time, and screenshots shared to
 * Facebook. Balances are traced from 520, the 500 starting coins plus the first daily reward
 * claimed by EnterRoom. SetPaying and SetNextResult set what the next purchase or video returns.
 */
using System;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// Path prefix shared by the accessory selectors.
	/// </summary>
	const string Accessories = "Panel Shop Category/Accessories/";

	static int Balance { get { return UserWallet.CurrentBalance; } }

	void ConnectFacebookAndEnterRoom()
	{
		// Connects from the menu's warning panel before Play, so Facebook is logged in once in the
		// room.
		Play("press UIController ShowWarningFacebookPanel", "press Warning Facebook Panel/Connect Action");
		EnterRoom();
	}

	[Fact]
	public void ACategoryOpensAndASelectorIsBoughtChosenSavedAndPutBackAfterARestart()
	{
		EnterRoom();
		Play("press UIGameplayController ShowShopCategory 99999999999");
		// A number too large to parse is refused by the command host and logged, and no category
		// opens.
		Assert.Contains("? can't read: press UIGameplayController ShowShopCategory 99999999999", Log());
		Play("press UIGameplayController ShowShop", "press UIGameplayController ShowShopCategory 2");
		Assert.True(Shown("Panel Shop Category/Accessories"));
		Assert.False(Shown("Panel Shop Category/Cat Color"));
		Assert.True(Shown(Accessories + "Bow/Locked"));

		Play("press " + Accessories + "Bow Action");
		// The bow costs 200 (520 to 320), is worn and marked selected, and a share-purchase panel
		// opens; sharing pays 50, bringing the balance to 370.
		Assert.Equal(320, Balance);
		Assert.True(Shown("Cat/Bow"));
		Assert.True(Shown(Accessories + "Bow/Selected"));
		Assert.False(Shown(Accessories + "Bow/Locked"));
		Assert.True(Shown("Panel Share Purchase"));
		Play("press Panel Share Purchase SharePurchase");
		Assert.Equal(370, Balance);

		// After a restart the saved selection is worn again, the bow only.
		Restart();
		Play("press MenuScript Play");
		Assert.True(Shown("Cat/Bow"));
		Assert.False(Shown("Cat/Hat"));
	}

	[Fact]
	public void RandomColourCostsFiftyAnOwnedSelectorIsChosenFreeAndShortOfCoinsOpensTheCoinsPanel()
	{
		EnterRoom();
		int colour = Cat.ColorIndex;
		Play("press PetManager ApplyRandomColorToRenderersFromShop");
		// The random colour costs 50 (520 to 470) and gives a different index, and the body takes
		// the CatColors entry at the new index.
		Assert.Equal(470, Balance);
		Assert.NotEqual(colour, Cat.ColorIndex);
		Assert.Equal(PetManager.Instance.CatColors[Cat.ColorIndex], Get<SpriteRenderer>("Cat/Body").color);
		Assert.True(Shown("Panel HUD"));

		Play("press UIGameplayController ShowShopCategory 2", "press " + Accessories + "Hat Action", "press " + Accessories + "Bow Action");
		// The hat costs 300 (470 to 170); the bow at 200 is then out of reach, so the coins panel
		// opens and the hat stays on.
		Assert.Equal(170, Balance);
		Assert.True(Shown("Panel IAP"));
		Assert.True(Shown("Cat/Hat"));

		// Choosing no accessory and then the owned hat again costs nothing, and the bow stays
		// locked.
		Play("press UIGameplayController ShowShopCategory 2", "press " + Accessories + "No Accessory Action", "press " + Accessories + "Hat Action");
		Assert.Equal(170, Balance);
		Assert.True(Shown("Cat/Hat"));
		Assert.True(Shown(Accessories + "Hat/Selected"));
		Assert.True(Shown(Accessories + "Bow/Locked"));
	}

	[Fact]
	public void CoinsPacksGoToTheStoreAndOnlyAPaidOneAddsItsCoins()
	{
		EnterRoom();
		// The first pack goes to the store but is not paid, so the balance stays 520.
		Play("press UIGameplayController ShowIAP", "press Panel IAP/Coins Pack 1 BuyThisItem");
		string log = Log();
		Assert.Contains("[IOSInAppPurchaseManager] Buy mycutecat.coins.small", log);
		Assert.Contains("[ShopManager] Transaction not paid : mycutecat.coins.small", log);
		Assert.Equal(520, Balance);

		// From here purchases are paid: pack 2 adds 2000, taking 520 to 2520.
		IOSInAppPurchaseManager.instance.SetPaying(true);
		Play("press Panel IAP/Coins Pack 2 BuyThisItem");
		Assert.Equal(2520, Balance);
	}

	[Fact]
	public void FreeCoinsShowsWhenAVideoIsReadyAndAFinishedVidCoinVideoAddsTheReward()
	{
		EnterRoom();
		Assert.True(Shown("Panel HUD/Free Coins"));
		// The wait lets the video finish; its reward is 150, taking 520 to 670.
		Play("press Panel HUD/Free Coins Action", "wait 0.2");
		Assert.Contains("[VidCoin] Play ad: freecoins", Log());
		Assert.Equal(670, Balance);
	}

	[Fact]
	public void VidCoinRejectedAddsNothingAndUnityAdsPlaysWhenVidCoinHasNoVideoPayingOnlyWhenFinished()
	{
		EnterRoom();
		// Validated on the device but rejected by the server, so no coins are added.
		VidCoin.SetNextResult(VidCoin.VCStatusCode.VALIDATED_LOCALLY, VidCoin.VCStatusCode.REJECTED_BY_SERVER);
		Play("press Panel HUD/Free Coins Action", "wait 0.2");
		Assert.Equal(520, Balance);

		// Sessions 2 and 4 (the third opens on an interstitial), VidCoin's campaigns not come yet.
		foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Finished })
		{
			Restart();
			if (result == ShowResult.Finished) Restart();
			Play("press MenuScript Play");
			// Clears the launch output so the checks see only the button press.
			Log();
			Advertisement.SetNextResult(result);
			Play("press Panel HUD/Free Coins Action", "wait 0.2");
			string log = Log();
			Assert.DoesNotContain("[VidCoin] Play ad", log);
			// The other ad service plays instead; the skipped video pays nothing and the finished
			// one pays 150, so the total reaches 670.
			Assert.Contains("[Advertisement] Show", log);
		}
		Assert.Equal(670, Balance);
	}

	[Fact]
	public void InterstitialsShowAtStartEveryThirdSessionAndEveryHundredAndEightySeconds()
	{
		const string Ad = "Event: Ad / Interstitial / Show";
		// Only the third launch shows an interstitial at start.
		for (int session = 1; session <= 3; session++)
		{
			if (session > 1) Restart();
			Play("press MenuScript Play");
			Assert.Equal(session == 3, Log().Contains(Ad));
		}
		// In the room the next interstitial comes after 180 s: none at 179 s, one by 181 s.
		Play("wait 179");
		Assert.DoesNotContain(Ad, Log());
		Play("wait 2");
		Assert.Contains(Ad, Log());
	}

	[Fact]
	public void ScreenshotHidesThePanelsSavesToTheGalleryAndSharingItToFacebookAdds100()
	{
		ConnectFacebookAndEnterRoom();
		Play("press Screenshot Action");
		// The picture is saved to a Gallery folder inside the save folder, and the HUD is hidden
		// while the share panel shows.
		Assert.Contains("[UM_Camera] Saved image to gallery: " + Path.Combine(Folder, "Gallery"), Log());
		Assert.False(Shown("Panel HUD"));
		Assert.True(Shown("Panel Share Screenshot"));
		Assert.True(Shown("Panel Share Screenshot/Incentive"));
		// With Facebook connected, sharing pays 100 (520 to 620) and the share button gives way to
		// the shared message.
		Play("press Panel Share Screenshot ShareScreenshotToFacebook");
		Assert.Equal(620, Balance);
		Assert.True(Shown("Panel Share Screenshot/Shared Message"));
		Assert.False(Shown("Panel Share Screenshot/Share Facebook"));

		ScreenshotManager.TakeUnityNativeScreenshot();
		// The file name carries a date and time stamp.
		Assert.Matches(@"CaptureScreenshot MyCuteCat_screenshot_\d{4}-\d\d-\d\d_\d\d-\d\d-\d\d\.png", Log());
	}

	[Fact]
	public void ScreenshotRewardNeedsFacebookAndIsPaidOnceADay()
	{
		EnterRoom();
		Play("press Screenshot Action", "press Panel Share Screenshot ShareScreenshotToFacebook");
		// Without Facebook, sharing shows a hint, posts nothing and pays nothing.
		Assert.True(Shown("Panel Share Screenshot/Facebook Hint"));
		Assert.DoesNotContain("[SPFacebook] Post", Log());
		Assert.Equal(520, Balance);

		Restart();
		// Restarted so the menu's connect runs before entering the room.
		ConnectFacebookAndEnterRoom();
		Play("press Screenshot Action", "press Panel Share Screenshot ShareScreenshotToFacebook");
		Assert.Equal(620, Balance);
		Play("press UIGameplayController ShowHUD", "press Screenshot Action");
		// The reward is paid once that day: the incentive is gone and a second share pays nothing.
		Assert.False(Shown("Panel Share Screenshot/Incentive"));
		Play("press Panel Share Screenshot ShareScreenshotToFacebook");
		Assert.Equal(620, Balance);

		// Focus off writes dr.txt; moving the last screenshot reward a day back and coming back
		// makes the next share pay 100 again (620 to 720).
		Play("focus off");
		string path = Path.Combine(Folder, "dr.txt");
		JsonNode json = JsonNode.Parse(File.ReadAllText(path));
		json["LastScreenshotRewardDate"] = DateTime.Now.AddDays(-1).ToString("O");
		File.WriteAllText(path, json.ToJsonString());
		Play("focus on", "press UIGameplayController ShowHUD", "press Screenshot Action", "press Panel Share Screenshot ShareScreenshotToFacebook");
		Assert.Equal(720, Balance);
	}
}
