/*
 * Tests the menu scene: the title and labels in English and French, Play loading the Gameplay
 * scene, the five settings toggles kept across restarts, the Facebook warning panel, and the
 * outbound links. The game's console output is cleared with Log before an action, then read to
 * check sounds, vibration, logins and opened pages.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// ClickEveryToggle clicks these in this order. One pass on new settings turns the first four
	/// off and logs in to Facebook; a second pass after a restart turns them back on and logs out.
	/// </summary>
	static readonly string[] Toggles = { "Sound Effects", "Ambient Sound", "Vibration", "Notifications", "Facebook" };

	/// <summary>Opens the settings and clicks each toggle once; the log holds what the clicks did.</summary>
	void ClickEveryToggle()
	{
		Play("press UIController ShowSettingsPanel");
		// Drops what opening the panel printed, so the next Log holds only the clicks.
		Log();
		foreach (string toggle in Toggles) Play("press Settings Panel/" + toggle + " OnClick");
	}

	[Fact]
	public void TitleShowsTheGameNameAndLabelsFollowTheLanguage()
	{
		Play("wait 0.1");
		Assert.Equal("My Cute Cat", Get<Text>("Main Panel/Title").text);
		Assert.Equal("Play", Get<Text>("Main Panel/Play/Label").text);

		CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
		Restart();
		Assert.Equal("Jouer", Get<Text>("Main Panel/Play/Label").text);
	}

	[Fact]
	public void PlayLoadsTheCatRoom()
	{
		Play("press MenuScript Play");
		Assert.Equal("Gameplay", Application.loadedLevelName);
		Assert.True(Shown("Room/Cat"));
	}

	[Fact]
	public void SettingsTogglesStoreTheirSettingsAndReadThemBackAfterARestart()
	{
		ClickEveryToggle();
		string log = Log();
		// Turning vibration off does not vibrate, and the Facebook toggle logs in.
		Assert.DoesNotContain("[Handheld] Vibrate", log);
		Assert.Contains("[SPFacebook] Login", log);

		Restart();
		// The relaunch's own output shows the saved settings taking effect: sound effects
		// disabled, no clip played, and a Facebook login.
		log = Log();
		Assert.Contains("[SoundManager] SoundFX are disabled", log);
		Assert.DoesNotContain("with source and clip", log);
		Assert.Contains("[SPFacebook] Login", log);
		Play("press UIController ShowSettingsPanel", "wait 0.6");
		Assert.Equal("Sound effects: off", Get<Text>("Settings Panel/Sound Effects/Label").text);
		Assert.Equal("Ambient sound: off", Get<Text>("Settings Panel/Ambient Sound/Label").text);
		Assert.Equal("Vibration: off", Get<Text>("Settings Panel/Vibration/Label").text);
		Assert.Equal("Notifications: off", Get<Text>("Settings Panel/Notifications/Label").text);
		Assert.Equal("Facebook: log out", Get<Text>("Settings Panel/Facebook/Label").text);

		// With notifications off, losing focus in the room schedules nothing.
		Play("press MenuScript Play", "focus off");
		Assert.Empty(UM_NotificationController.instance.Scheduled);
	}

	[Fact]
	public void TogglesTurnedBackOnActAgainAndFacebookDisconnects()
	{
		ClickEveryToggle();
		Restart();
		ClickEveryToggle();
		string log = Log();
		// The second pass turns each setting on again: the confirm sound plays, the phone vibrates
		// and Facebook logs out.
		Assert.Contains("with source and clip : Confirm", log);
		Assert.Contains("[Handheld] Vibrate", log);
		Assert.Contains("[SPFacebook] Logout", log);
		Assert.Equal("Notifications: on", Get<Text>("Settings Panel/Notifications/Label").text);

		Restart();
		// After logging out, a launch no longer logs in.
		Assert.DoesNotContain("[SPFacebook] Login", Log());
		Play("press MenuScript Play", "focus off");
		Assert.NotEmpty(UM_NotificationController.instance.Scheduled);
	}

	[Fact]
	public void FacebookWarningConnectsAndGoesBackToTheMainPanel()
	{
		Play("press UIController ShowWarningFacebookPanel");
		Assert.False(Shown("Main Panel"));
		Log();
		Play("press Warning Facebook Panel/Connect Action");
		// Connecting logs in, closes the warning and returns to the main panel.
		Assert.Contains("[SPFacebook] Login", Log());
		Assert.True(Shown("Main Panel"));
		Assert.False(Shown("Warning Facebook Panel"));
	}

	[Fact]
	public void LinksOpenTheirPagesAndRatingMarksTheGameRated()
	{
		Log();
		Play("press MenuScript MoreGames", "press Main Panel/Cross Promo GoToGamePage", "press Main Panel/Website OpenURL");
		Assert.False(UserIntel.Instance.AlreadyRated);
		Play("press Main Panel/Rate GoToGamePage");
		Assert.True(UserIntel.Instance.AlreadyRated);
		// Split into lines so each page is matched as a whole line; the three calls before Rate
		// leave AlreadyRated false.
		string[] lines = Log().Split('\r', '\n');
		Assert.Contains("[Application] OpenURL http://games.example/all", lines);
		Assert.Contains("[Application] OpenURL http://games.example/MyCuteDog/", lines);
		Assert.Contains("[Application] OpenURL http://games.example/", lines);
		Assert.Contains("[Application] OpenURL http://games.example/MyCuteCat/", lines);
	}

	[Fact]
	public void LikeOpensTheFacebookPageAndMarksTheGameRated()
	{
		Log();
		Play("press Main Panel/Like GoToFBPage");
		Assert.Contains("[Application] OpenURL http://get.studio.example/FB", Log());
		// The rated mark is still set after a restart, so it is saved.
		Restart();
		Assert.True(UserIntel.Instance.AlreadyRated);
	}
}
