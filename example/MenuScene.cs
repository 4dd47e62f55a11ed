// The "Menu" scene, as the editor would load it: title, play, links, settings and the Facebook warning.
using UnityEngine;

public static class MenuScene
{
	/// <summary>
	/// Builds the shared kit and managers first, then the main, settings and warning panels, and
	/// only then the UIController, whose fields need those panels to exist.
	/// </summary>
	public static void Build()
	{
		// The object Scene.Kit returns is not used here, unlike in the gameplay scene, which adds
		// FacebookFriendManager to it.
		Scene.Kit();
		Scene.Object("UserIntel", null).AddComponent<UserIntel>();
		Scene.Object("MenuScript", null).AddComponent<MenuScript>();
		Transform canvas = Scene.Ui("Canvas", null).transform;

		GameObject main = Scene.Ui("Main Panel", canvas);
		Scene.Label("Title", main.transform, "XX").gameObject.AddComponent<TextReplaceXXByGameName>();
		Scene.Button("Play", main.transform, "Play", "Jouer");
		Scene.Button("More Games", main.transform, "More games", "Plus de jeux");
		// Scene.Button receives the English text, then the French one; the cross-promo button uses
		// the same name in both.
		Scene.Button("Rate", main.transform, "Rate us", "Note-nous").AddComponent<RateButton>();
		Scene.Button("Like", main.transform, "Like us", "Aime-nous").AddComponent<LikeButton>();
		CrossPromoButton promo = Scene.Button("Cross Promo", main.transform, "My Cute Dog", "My Cute Dog").AddComponent<CrossPromoButton>();
		promo.GameName = "My Cute Dog";
		promo.Url = "http://games.example/MyCuteDog/";
		Scene.Button("Website", main.transform, "Our games", "Nos jeux").AddComponent<OpenURLButton>().Url = "http://games.example/";
		Scene.Button("Facebook", main.transform, "Facebook", "Facebook");
		Scene.Button("Settings", main.transform, "Settings", "Options");

		GameObject settings = Scene.Ui("Settings Panel", canvas);
		Toggle<ToggleSoundEffects>(settings, "Sound Effects", "Sound effects").ConfirmationSound = Scene.Clip("Confirm");
		Toggle<ToggleAmbiantSound>(settings, "Ambient Sound", "Ambient sound");
		Toggle<ToggleVibration>(settings, "Vibration", "Vibration");
		Toggle<ToggleNotification>(settings, "Notifications", "Notifications");
		// Its "on" state offers to connect.
		ToggleFacebookConnect facebook = Toggle<ToggleFacebookConnect>(settings, "Facebook", "Facebook");
		facebook.TextON = "Facebook: connect";
		facebook.TextOFF = "Facebook: log out";
		Scene.Button("Back", settings.transform, "Back", "Retour");

		GameObject warning = Scene.Ui("Warning Facebook Panel", canvas);
		Scene.Label("Message", warning.transform, "Connect to Facebook to see your friends' cats!", "Connecte-toi à Facebook pour voir les chats de tes amis !");
		Scene.Button("Connect", warning.transform, "Connect", "Connexion").AddComponent<Button_HideWarningAndConnectFacebook>();
		// Both panels have their own Back button with the same name.
		Scene.Button("Back", warning.transform, "Back", "Retour");

		UIController ui = Scene.Object("UIController", null).AddComponent<UIController>();
		ui.MainPanel = main;
		ui.SettingsPanel = settings;
		ui.WarningFacebookPanel = warning;
		ui.ButtonSound = Scene.Clip("Button");
		ui.BackSound = Scene.Clip("Back");
	}

	/// <summary>
	/// Gives each toggle a Button, an Icon image and a label with the given text, then adds T and
	/// derives its texts: label "Vibration" gives "Vibration: on" and "Vibration: off".
	/// </summary>
	static T Toggle<T>(GameObject panel, string name, string label) where T : ToggleButton
	{
		GameObject toggle = Scene.Ui(name, panel.transform);
		toggle.AddComponent<UnityEngine.UI.Button>();
		Scene.Ui("Icon", toggle.transform).AddComponent<UnityEngine.UI.Image>();
		Scene.Label("Label", toggle.transform, label);
		T button = toggle.AddComponent<T>();
		button.TextON = label + ": on";
		button.TextOFF = label + ": off";
		return button;
	}
}
