// The "Gameplay" scene, as the editor would load it: the cat room, its managers and the gameplay UI.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class GameplayScene
{
	/// <summary>
	/// Builds the scene top-down, and the order matters. Cat fills pets.CatColors and creates the
	/// Scarf and accessory children that the shop section reads, so it must run before that
	/// section. The canvas must exist before Tutorial puts its overlay on it.
	/// </summary>
	public static void Build()
	{
		// The object Scene.Kit returns only hosts FacebookFriendManager, whose Awake publishes it
		// as FacebookFriendManager.Instance.
		GameObject facebook = Scene.Kit();
		facebook.AddComponent<FacebookFriendManager>();
		Scene.Object("Lose", null).AddComponent<AudioSource>();
		Scene.Object("Win", null).AddComponent<AudioSource>();

		GameObject game = Scene.Object("GameManager", null);
		game.AddComponent<GameManager>();
		// Gameplay is kept so that its FriendModel can be set in the room section below.
		Gameplay gameplay = game.AddComponent<Gameplay>();
		game.AddComponent<GameOverScript>();

		Scene.Object("PromoManager", null).AddComponent<PromoManager>();
		Scene.Object("SEC_AdManager", null).AddComponent<SEC_AdManager>();
		Scene.Object("VidCoinManualStarter", null).AddComponent<VidCoinManualStarter>();
		// BuySound is what SC_Selector.Action plays through ShopManager.Instance after a
		// successful coin purchase.
		Scene.Object("ShopManager", null).AddComponent<ShopManager>().BuySound = Scene.Clip("Buy");
		Scene.Object("DailyReward", null).AddComponent<DailyReward>();
		Notifications(Scene.Object("NotificationManager", null).AddComponent<NotificationManager>());
		GameObject tutorials = Scene.Object("TutorialManager", null);
		tutorials.AddComponent<TutorialManager>();
		MoneyBagManager bags = Scene.Object("MoneyBagManager", null).AddComponent<MoneyBagManager>();
		bags.BagAppear = Scene.Clip("Bag Appear");
		PetManager pets = Scene.Object("PetManager", null).AddComponent<PetManager>();
		Scene.Object("InputManager", null).AddComponent<InputManager>();

		// The room
		Transform room = Scene.Object("Room", null).transform;
		// Box gives each room object a collider of the given width and height. The floor's local
		// position is then set again with z = 1, with x and y matching those passed to
		// Scene.Object.
		GameObject floor = Box(Scene.Object("Floor", room, 0, -2.5f), 6.6f, 4);
		floor.tag = "Floor";
		floor.transform.localPosition = new Vector3(0, -2.5f, 1);
		Basket basket = Box(Scene.Object("Basket", room, -2.4f, -3.6f), 1.4f, 0.8f).AddComponent<Basket>();
		basket.Front = Scene.Object("Basket Front", basket.transform);
		Box(Scene.Object("Toy", room, 2.4f, -3.6f), 0.8f, 0.8f).AddComponent<Toy>().FunOnInteraction = 10;
		Box(Scene.Object("Food Bowl", room, -1.2f, -4.4f), 0.8f, 0.5f).AddComponent<FoodBowl>();
		Box(Scene.Object("Water Bowl", room, 1.2f, -4.4f), 0.8f, 0.5f).AddComponent<WaterBowl>();
		// Three bags spread across the room: i = 1, 2, 3 give x = -1.5, 0, 1.5 and, through i % 2,
		// y = 2.5, 1.5, 2.5. They start inactive, the same state MoneyBag.Action leaves a
		// collected bag in.
		for (int i = 1; i <= 3; i++)
		{
			GameObject bag = Scene.Inactive(Box(Scene.Object("Money Bag " + i, room, -3 + 1.5f * i, 1.5f + (i % 2)), 0.8f, 0.8f));
			bags.MoneyBags.Add(bag.AddComponent<MoneyBag>());
		}
		Pet cat = Cat(room, pets);
		// The marker stays inactive as a template. FacebookFriendManager.SpawnInGameFriends clones
		// Gameplay.FriendModel, activates each copy and fills these two empty labels through
		// UpdateFriendInformations.
		GameObject friend = Scene.Inactive(Scene.Object("Friend Marker", room));
		gameplay.FriendModel = friend.AddComponent<FacebookFriendInformations>();
		gameplay.FriendModel.NameText = Scene.Label("Name", friend.transform, "");
		gameplay.FriendModel.ScoreText = Scene.Label("Score", friend.transform, "");

		// The interface
		GameObject canvas = Scene.Ui("Canvas", null);
		// The controller sits outside the canvas; each panel built below is assigned to one of its
		// fields.
		UIGameplayController ui = Scene.Object("UIGameplayController", null).AddComponent<UIGameplayController>();
		ScreenshotButton screenshot = Scene.Ui("Screenshot", canvas.transform).AddComponent<ScreenshotButton>();
		screenshot.m_ShutterSound = Scene.Clip("Shutter");

		ui.Panel_HUD = Panel<UIPanel>("Panel HUD", canvas);
		// Gauge gives each of the three PetManager sliders five bar children.
		pets.FoodSlider = Gauge("Food Gauge", ui.Panel_HUD);
		pets.WaterSlider = Gauge("Water Gauge", ui.Panel_HUD);
		pets.FunSlider = Gauge("Fun Gauge", ui.Panel_HUD);
		// Scene.Button and Scene.Label receive the English text and then, where given, the French
		// one.
		Scene.Button("Free Coins", ui.Panel_HUD.transform, "Free coins", "Pièces gratuites").AddComponent<Button_ShowAdForFreeMoney>();
		Scene.Button("Shop", ui.Panel_HUD.transform, "Shop", "Boutique");
		Scene.Button("Help", ui.Panel_HUD.transform, "Help", "Aide");

		ui.Panel_GameOver = Panel<UIPanelGameOver>("Panel Game Over", canvas);
		ui.Panel_GameOver.gameObject.AddComponent<Animator>();
		// The banner is nested under an OPTION child of the game-over panel; the loop adds eight
		// empty, named UI children to it.
		GameObject banner = Scene.Ui("Option Banner", Scene.Ui("OPTION", ui.Panel_GameOver.transform).transform);
		banner.AddComponent<Image>();
		foreach (string name in new[] { "Rate", "Help", "Cross Same", "Cross Different", "Like", "High Score", "Next Friend", "Retry" })
		{
			Scene.Ui(name, banner.transform);
		}

		ui.Panel_Shop = Panel<UIPanel>("Panel Shop", canvas);
		Scene.Button("Cat Color", ui.Panel_Shop.transform, "Cat colour", "Couleur du chat");
		Scene.Button("Scarf Color", ui.Panel_Shop.transform, "Scarf", "Écharpe");
		Scene.Button("Accessories", ui.Panel_Shop.transform, "Accessories", "Accessoires");
		Scene.Button("Random Color", ui.Panel_Shop.transform, "Random colour: 50", "Couleur au hasard : 50");

		// The indices 0, 1 and 2 passed to Category are the values
		// UIPanelShopCategory.DisplayCategory compares to pick which category to show.
		ui.Panel_ShopCategory = Panel<UIPanelShopCategory>("Panel Shop Category", canvas);
		SC_Category_CatColor catColors = Category<SC_Category_CatColor>("Cat Color", 0, ui.Panel_ShopCategory);
		catColors.Receiver = cat;
		// Makes one selector per PetManager colour, priced i * 100. With the four colours from Cat
		// that gives 0, 100, 200 and 300, so Color 1 is free and never shows its Locked marker.
		for (int i = 0; i < pets.CatColors.Count; i++)
		{
			Selector<SC_Selector_CatColor>(catColors, "Color " + (i + 1), i * 100, pets.CatColors[i]).ColorIndex = i;
		}
		SC_Category_Color scarfColors = Category<SC_Category_Color>("Scarf Color", 1, ui.Panel_ShopCategory);
		// The scarf receiver is found by name under the cat built in Cat.
		scarfColors.Receivers.Add(cat.transform.Find("Scarf").GetComponent<SC_Receiver_Color>());
		// Red costs 0 and Blue 150; each ItemColor matches its button tint.
		Selector<SC_Selector_Color>(scarfColors, "Red", 0, new Color(0.9f, 0.2f, 0.2f)).ItemColor = new Color(0.9f, 0.2f, 0.2f);
		Selector<SC_Selector_Color>(scarfColors, "Blue", 150, new Color(0.2f, 0.4f, 0.9f)).ItemColor = new Color(0.2f, 0.4f, 0.9f);
		SC_Category_GameObject accessories = Category<SC_Category_GameObject>("Accessories", 2, ui.Panel_ShopCategory);
		// Each name must match a child created in Cat, since Find returns null for a missing
		// child. Hat costs 300, Bow 200 and No Accessory 0, so No Accessory stays free.
		foreach (string name in new[] { "No Accessory", "Hat", "Bow" })
		{
			GameObject worn = cat.transform.Find(name).gameObject;
			accessories.AllSwitchableReceivers.Add(worn);
			Selector<SC_Selector_GameObject>(accessories, name, name == "Hat" ? 300 : (name == "Bow" ? 200 : 0), Color.white).ConcernedGameObject = worn;
		}

		ui.Panel_Help = Panel<UIPanel>("Panel Help", canvas);
		Scene.Label("Help Text", ui.Panel_Help.transform, "Feed your cat, give it water and play with it!", "Nourris ton chat, donne-lui à boire et joue avec lui !");

		ui.Panel_Food = Panel<UISidePanel>("Panel Food", canvas);
		// The arguments after the name are price, then fun amount; FoodAmount and WaterAmount are
		// set on the returned component.
		Consumable<Food>(ui.Panel_Food, "Fish", 20, 5).FoodAmount = 30;
		Consumable<Food>(ui.Panel_Food, "Cake", 60, 20).FoodAmount = 60;
		ui.Panel_Drink = Panel<UISidePanel>("Panel Drink", canvas);
		Consumable<Drink>(ui.Panel_Drink, "Water", 10, 0).WaterAmount = 30;
		Consumable<Drink>(ui.Panel_Drink, "Milk", 40, 10).WaterAmount = 50;

		ui.Panel_IAP = Panel<UISidePanel>("Panel IAP", canvas);
		// The third argument is the product id that ShopManager.BuyIAPItem later hands to the
		// store, and the fourth is ItemPrice.
		Pack<IAP_MoneyPack>(ui.Panel_IAP, "Coins Pack 1", "mycutecat.coins.small", 1).VirtualCurrencyAmount = 500;
		Pack<IAP_MoneyPack>(ui.Panel_IAP, "Coins Pack 2", "mycutecat.coins.big", 3).VirtualCurrencyAmount = 2000;
		Pack<IAP_VidCoin>(ui.Panel_IAP, "VidCoin", "vidcoin", 0).gameObject.AddComponent<Button>();

		ui.Panel_ShareScreenshot = Panel<UIPanelShareScreenshot>("Panel Share Screenshot", canvas);
		ui.Panel_ShareScreenshot.gameObject.AddComponent<Animation>();
		ui.Panel_ShareScreenshot.m_ImageDisplayingTexture = Scene.Ui("Screenshot", ui.Panel_ShareScreenshot.transform).AddComponent<Image>();
		Scene.Button("Share", ui.Panel_ShareScreenshot.transform, "Share", "Partager");
		ui.Panel_ShareScreenshot.FBShareButton = Scene.Button("Share Facebook", ui.Panel_ShareScreenshot.transform, "Share on Facebook", "Partager sur Facebook");
		GameObject hint = Scene.Label("Facebook Hint", ui.Panel_ShareScreenshot.transform, "Connect to Facebook to share", "Connecte-toi à Facebook pour partager").gameObject;
		ui.Panel_ShareScreenshot.FBSharedMessage = Scene.Label("Shared Message", ui.Panel_ShareScreenshot.transform, "Shared!", "Partagé !").gameObject;
		ui.Panel_ShareScreenshot.IncentiveText = Scene.Label("Incentive", ui.Panel_ShareScreenshot.transform, "Share today: +100 coins", "Partage aujourd'hui : +100 pièces").gameObject;
		FacebookGameObjectSwitch facebookSwitch = ui.Panel_ShareScreenshot.gameObject.AddComponent<FacebookGameObjectSwitch>();
		facebookSwitch.ConnectedToFacebook = ui.Panel_ShareScreenshot.FBShareButton;
		facebookSwitch.NotConnectedToFacebook = hint;

		ui.Panel_DailyReward = Panel<UIPanelDailyReward>("Panel Daily Reward", canvas);
		ui.Panel_DailyReward.Available = Scene.Button("Available", ui.Panel_DailyReward.transform, "Claim your daily reward!", "Récupère ta récompense du jour !");
		ui.Panel_DailyReward.AlreadyClaimed = Scene.Label("Already Claimed", ui.Panel_DailyReward.transform, "Come back tomorrow", "Reviens demain").gameObject;
		Scene.Label("Days", ui.Panel_DailyReward.transform, "0").gameObject.AddComponent<DailyRewardConsecutiveDaysWidget>();

		ui.Panel_SharePurchase = Panel<UIPanelSharePurchase>("Panel Share Purchase", canvas);
		Scene.Ui("Product Image", ui.Panel_SharePurchase.transform).AddComponent<Image>();
		Scene.Button("Share", ui.Panel_SharePurchase.transform, "Share: +50 coins", "Partager : +50 pièces");

		ui.Panel_MoneyWidget = Panel<UIPanel>("Money Widget", canvas);
		Scene.Label("Coins", ui.Panel_MoneyWidget.transform, "0").gameObject.AddComponent<UserBalanceWidget>();

		Tutorial(tutorials.transform, canvas.transform);
	}

	/// <summary>
	/// Adds a BoxCollider of the given width and height with depth 1, and returns the same object
	/// so that calls can be nested.
	/// </summary>
	static GameObject Box(GameObject g, float width, float height)
	{
		g.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
		return g;
	}

	/// <summary>
	/// Sets PetManager's sounds, reward list and colour lists. It then builds the cat body with its
	/// renderers, scarf, accessories, faces, particles and clips, and makes it pets.CurrentPet.
	/// </summary>
	static Pet Cat(Transform room, PetManager pets)
	{
		pets.FoodSound = Scene.Clip("Eat");
		pets.WaterSound = Scene.Clip("Drink");
		pets.FunSound = Scene.Clip("Fun");
		// Five daily reward amounts, from 20 up to 100 in steps of 20.
		pets.ConsecutiveDaysRewards = new List<int> { 20, 40, 60, 80, 100 };
		pets.CatColors = new List<Color> { new Color(1, 0.6f, 0.2f), new Color(0.5f, 0.5f, 0.5f), new Color(1, 1, 1), new Color(0.2f, 0.2f, 0.2f) };
		// Each DarkCatColors entry is a darker shade of the CatColors entry at the same index, for
		// example (1, 0.6, 0.2) and (0.8, 0.4, 0.1).
		pets.DarkCatColors = new List<Color> { new Color(0.8f, 0.4f, 0.1f), new Color(0.3f, 0.3f, 0.3f), new Color(0.8f, 0.8f, 0.8f), new Color(0.1f, 0.1f, 0.1f) };
		pets.OptionColors = new List<Color> { new Color(0.2f, 0.6f, 1), new Color(1, 0.3f, 0.5f), new Color(0.3f, 0.8f, 0.3f), new Color(1, 0.9f, 0.2f) };

		GameObject body = Box(Scene.Object("Cat", room, 0, -2), 1.2f, 1);
		body.AddComponent<Animator>();
		Pet cat = body.AddComponent<Pet>();
		pets.CurrentPet = cat;
		// Body, Ears and Collar each add one renderer, to the Colored, Darker and Option lists
		// respectively.
		cat.ColoredRenderers.Add(Scene.Object("Body", body.transform).AddComponent<SpriteRenderer>());
		cat.DarkerRenderers.Add(Scene.Object("Ears", body.transform).AddComponent<SpriteRenderer>());
		cat.OptionRenderers.Add(Scene.Object("Collar", body.transform).AddComponent<SpriteRenderer>());
		SC_Receiver_Color scarf = Scene.Object("Scarf", body.transform).AddComponent<SC_Receiver_Color>();
		scarf.AffectedByColor.Add(scarf.gameObject.AddComponent<SpriteRenderer>());
		// All three accessory children start inactive, No Accessory included; the shop's accessory
		// category finds them by these names.
		foreach (string accessory in new[] { "No Accessory", "Hat", "Bow" })
		{
			Scene.Inactive(Scene.Object(accessory, body.transform));
		}
		// Only the normal face starts active; the happy and sad faces are inactive.
		cat.NormalExpression.Add(Scene.Object("Normal Face", body.transform));
		cat.HappyExpression.Add(Scene.Inactive(Scene.Object("Happy Face", body.transform)));
		cat.SadExpression.Add(Scene.Inactive(Scene.Object("Sad Face", body.transform)));
		cat.m_FunParticle = Scene.Object("Fun Particles", body.transform).AddComponent<ParticleSystem>();
		cat.m_FoodParticle = Scene.Object("Food Particles", body.transform).AddComponent<ParticleSystem>();
		cat.m_WaterParticle = Scene.Object("Water Particles", body.transform).AddComponent<ParticleSystem>();
		cat.Angry = Scene.Clip("Angry");
		cat.Happy = Scene.Clip("Happy");
		cat.Caresse = Scene.Clip("Purr");
		cat.Hungry = Scene.Clip("Hungry");
		cat.Thirsty = Scene.Clip("Thirsty");
		cat.Sleeping = Scene.Clip("Snore");
		cat.Meows = new List<AudioClip> { Scene.Clip("Meow 1"), Scene.Clip("Meow 2") };
		return cat;
	}

	/// <summary>
	/// Adds the panel component T to a new UI child of the canvas with the given name.
	/// </summary>
	static T Panel<T>(string name, GameObject canvas) where T : UIPanel
	{
		return Scene.Ui(name, canvas.transform).AddComponent<T>();
	}

	/// <summary>
	/// Bars are added in order Bar 1 to Bar 5, so FilledGameObjects index 0 is Bar 1.
	/// </summary>
	static Jauge Gauge(string name, UIPanel hud)
	{
		Jauge gauge = Scene.Ui(name, hud.transform).AddComponent<Jauge>();
		for (int i = 1; i <= 5; i++)
		{
			gauge.FilledGameObjects.Add(Scene.Ui("Bar " + i, gauge.transform));
		}
		return gauge;
	}

	/// <summary>
	/// ShopCategoryGameObject and T sit on the same GameObject, so when DisplayCategory hides that
	/// object, the category and its selectors go with it.
	/// </summary>
	static T Category<T>(string name, int index, UIPanelShopCategory panel) where T : SC_Category
	{
		GameObject category = Scene.Ui(name, panel.transform);
		category.AddComponent<ShopCategoryGameObject>().Category = index;
		return category.AddComponent<T>();
	}

	/// <summary>
	/// The Image is added to the selector's own GameObject, where SC_Selector.Action looks for the
	/// sprite and tint to show after a purchase. The sprite name joins the category object's name
	/// and the id, for example "Accessories Hat".
	/// </summary>
	static T Selector<T>(SC_Category category, string id, int price, Color color) where T : SC_Selector
	{
		GameObject button = Scene.Ui(id, category.transform);
		Image image = button.AddComponent<Image>();
		image.sprite = Scene.Art(category.name + " " + id);
		image.color = color;
		T selector = button.AddComponent<T>();
		selector.SelectorId = id;
		selector.Price = price;
		// The price label shows the raw number; Selected and Locked are empty children that
		// SC_Selector.UpdateSelectorState toggles.
		Scene.Label("Price", button.transform, price.ToString());
		selector.Selected = Scene.Ui("Selected", button.transform);
		selector.Locked = Scene.Ui("Locked", button.transform);
		return selector;
	}

	/// <summary>
	/// Creates a named UI child holding the consumable component T with its price, fun amount and
	/// an empty PriceText label.
	/// </summary>
	static T Consumable<T>(UIPanel panel, string name, int price, int fun) where T : Consumable
	{
		GameObject item = Scene.Ui(name, panel.transform);
		T consumable = item.AddComponent<T>();
		consumable.Price = price;
		consumable.FunAmount = fun;
		consumable.PriceText = Scene.Label("Price", item.transform, "");
		return consumable;
	}

	static T Pack<T>(UIPanel panel, string name, string id, int price) where T : InAppPurchase
	{
		GameObject item = Scene.Ui(name, panel.transform);
		// The price label goes under an Infos child and is not stored on the pack.
		Scene.Label("Price", Scene.Ui("Infos", item.transform).transform, "");
		T pack = item.AddComponent<T>();
		pack.ItemId = id;
		pack.ItemPrice = price;
		return pack;
	}

	static void Notifications(NotificationManager n)
	{
		// Each notification text has an English field and a French one ending in FR; the three
		// message lists get one entry per language.
		n.LeftWithoutFood = "Your cat has nothing left to eat!";
		n.LeftWithoutWater = "Your cat has nothing left to drink!";
		n.LeftWithoutFun = "Your cat is bored to death!";
		n.LeftWithoutFoodFR = "Ton chat n'a plus rien à manger !";
		n.LeftWithoutWaterFR = "Ton chat n'a plus rien à boire !";
		n.LeftWithoutFunFR = "Ton chat s'ennuie à mourir !";
		n.HungryMessages.Add("Your cat is hungry!");
		n.ThirstyMessages.Add("Your cat is thirsty!");
		n.BoredMessages.Add("Your cat wants to play!");
		n.HungryMessagesFR.Add("Ton chat a faim !");
		n.ThirstyMessagesFR.Add("Ton chat a soif !");
		n.BoredMessagesFR.Add("Ton chat veut jouer !");
	}

	// The "FullTuto" sequence: one hint a step, on an overlay shown while it runs.
	static void Tutorial(Transform manager, Transform canvas)
	{
		// The overlay starts inactive and is listed in ActiveInSequence. Each step is a child of
		// the sequence, in order Step 1 to Step 3, and owns one hint label placed on the overlay.
		GameObject overlay = Scene.Inactive(Scene.Ui("Tutorial", canvas));
		TutorialSequence sequence = Scene.Object("FullTuto", manager).AddComponent<TutorialSequence>();
		sequence.ActiveInSequence.Add(overlay);
		string[] hints = { "Tap the floor to walk your cat", "Hold your finger on your cat to pet it", "Tap the bowls to feed your cat" };
		for (int i = 0; i < hints.Length; i++)
		{
			TutorialStep step = Scene.Object("Step " + (i + 1), sequence.transform).AddComponent<TutorialStep>();
			step.ActiveDuringStep.Add(Scene.Label("Hint " + (i + 1), overlay.transform, hints[i]).gameObject);
		}
	}
}
