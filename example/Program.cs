// The Unity player's part: loads the scenes that the game names and turns typed lines into input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Arguments: save folder (default save) and first scene (default Menu); then one command per
	/// line until input ends or a line trims to quit.
	/// </summary>
	public static void Main(string[] args)
	{
		Host.Start(args.Length > 0 ? args[0] : "save", args.Length > 1 ? args[1] : "Menu");
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Host.Execute(line);
		}
	}
}

/// <summary>What the player does: scenes, frames, taps, button presses, keys and focus.</summary>
public static class Host
{
	/// <summary>
	/// Builders must be registered before LoadScene, which rejects unknown names. NewGame comes
	/// first because it clears every object and reloads prefs from the folder, and the last Frame
	/// runs the scene's Start and first Update.
	/// </summary>
	public static void Start(string saveFolder, string scene)
	{
		Player.RegisterScene("Menu", MenuScene.Build);
		Player.RegisterScene("Gameplay", GameplayScene.Build);
		Player.NewGame(saveFolder);
		Player.LoadScene(scene);
		Player.Frame();
	}

	public static void Execute(string line)
	{
		string scene = Application.loadedLevelName;
		Run(line);
		// A scene that a frame asked for loads at its end: the next frame starts it, as the player shows it.
		if (Application.loadedLevelName != scene) Player.Frame();
	}

	static void Run(string line)
	{
		// Quotes are dropped and runs of spaces collapse, so tap "Panel HUD/Coins" reads the same
		// as tap Panel HUD/Coins.
		string[] words = line.Replace("\"", "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = string.Join(" ", words.Skip(1));
		float x, y, seconds;
		switch (words[0])
		{
			case "wait":
				// wait 1.5 runs 45 frames.
				if (words.Length == 2 && Number(words[1], out seconds))
				{
					Player.Run(seconds);
					return;
				}
				break;
			case "tap":
				if (words.Length == 3 && Number(words[1], out x) && Number(words[2], out y))
				{
					Touch(new Vector3(x, y, 0), 0);
					return;
				}
				if (Touch(rest, 0)) return;
				break;
			case "hold":
				// For hold Shop Button 2, the last word is the seconds and the words between form
				// the path, so "Shop Button" is held for 60 frames.
				if (words.Length > 2 && Number(words.Last(), out seconds) && Touch(string.Join(" ", words.Skip(1).Take(words.Length - 2)), seconds)) return;
				break;
			case "press":
				if (Press(words.Skip(1).ToArray())) return;
				break;
			case "key":
				KeyCode key;
				// Names match with case (A, not a), and a number also parses, as the key with that
				// value.
				if (words.Length == 2 && Enum.TryParse(words[1], out key))
				{
					Input.PressKey(key);
					Player.Frame();
					return;
				}
				break;
			case "focus":
				if (rest == "on" || rest == "off")
				{
					Player.Focus(rest == "on");
					Player.Frame();
					return;
				}
				break;
			case "show":
				foreach (GameObject root in Player.Roots)
				{
					Show(root.transform, 0);
				}
				return;
		}
		// Unknown verbs end here, and so do known verbs whose words don't fit.
		Console.WriteLine("? can't read: " + line);
	}

	static bool Number(string word, out float value)
	{
		// Invariant culture reads 1.5 the same on every machine; a sign and an exponent are
		// allowed, thousands separators are not.
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>The active object at a path ("Panel HUD/Coins"), its first name found anywhere.</summary>
	public static GameObject Find(string path)
	{
		// For "Panel HUD/Coins", "Panel HUD" is found by GameObject.Find and "Coins" is then
		// sought below it; a child that is found but inactive gives null.
		string[] parts = path.Split('/');
		GameObject first = GameObject.Find(parts[0]);
		if (first == null || parts.Length == 1) return first;
		Transform found = first.transform.Find(string.Join("/", parts.Skip(1)));
		return found != null && found.gameObject.activeInHierarchy ? found.gameObject : null;
	}

	static bool Touch(string name, float seconds)
	{
		GameObject target = Find(name);
		if (target == null) return false;
		// A BoxCollider moves the aim point by its center; false means no active object has that
		// path.
		BoxCollider box = target.GetComponent<BoxCollider>();
		Touch(target.transform.position + (box != null ? box.center : Vector3.zero), seconds);
		return true;
	}

	// A finger down at a world point's place on screen, held for some seconds, then up.
	static void Touch(Vector3 world, float seconds)
	{
		// A tap (0 seconds) is one down frame then one up frame; holding for 2 seconds adds 60
		// held frames between them.
		Vector3 screen = Camera.main.WorldToScreenPoint(world);
		Input.SetPointer(screen, true);
		Player.Frame();
		Player.Run(seconds);
		Input.SetPointer(screen, false);
		Player.Frame();
	}

	// PATH METHOD [ARG]: the path may hold spaces, so the longest one that names an object wins.
	static bool Press(string[] words)
	{
		// For Shop Panel Buy 3 the first try is object "Shop Panel Buy" with method "3", then
		// "Shop Panel" with Buy("3"); fewer than two words return false.
		for (int methodAt = words.Length - 1; methodAt >= Math.Max(1, words.Length - 2); methodAt--)
		{
			GameObject target = Find(string.Join(" ", words.Take(methodAt)));
			if (target == null) continue;
			string[] args = words.Skip(methodAt + 1).ToArray();
			foreach (Component c in target.GetComponents<Component>())
			{
				// Only public methods are seen, static ones included, and the first with that
				// parameter count wins. If no component has it, the shorter path is tried.
				MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == words[methodAt] && x.GetParameters().Length == args.Length);
				if (m == null) continue;
				object[] values;
				try
				{
					// A word that won't convert, such as text for an int, fails the command
					// without trying another split.
					values = m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
				}
				catch (Exception e) when (e is FormatException || e is OverflowException || e is InvalidCastException)
				{
					return false;
				}
				// The frame runs even if the call throws, so the destroys and scene loads it asked
				// for still happen.
				Player.Guard(() => m.Invoke(c, values));
				Player.Frame();
				return true;
			}
		}
		return false;
	}

	static void Show(Transform t, int depth)
	{
		// Skips objects switched off themselves and the hidden LeanTween host, together with
		// everything below them.
		if (!t.gameObject.activeSelf || t.gameObject.hideFlags == HideFlags.HideInHierarchy) return;
		string line = new string(' ', depth * 2) + t.name;
		Text text = t.GetComponent<Text>();
		if (text != null) line += ": \"" + text.text + "\"";
		Animator animator = t.GetComponent<Animator>();
		// Shows the names of true Animator parameters, as in Cat [Sleeping].
		if (animator != null && animator.Parameters.Any(p => p.Value))
		{
			line += " [" + string.Join(", ", animator.Parameters.Where(p => p.Value).Select(p => p.Key)) + "]";
		}
		Console.WriteLine(line);
		foreach (Transform child in t)
		{
			Show(child, depth + 1);
		}
	}
}

/// <summary>What a scene file holds in the editor: objects, their components and inspector values.</summary>
public static class Scene
{
	public static GameObject Object(string name, Transform parent, float x = 0, float y = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent, false);
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	public static GameObject Ui(string name, Transform parent)
	{
		GameObject g = new GameObject(name, typeof(RectTransform));
		g.transform.SetParent(parent, false);
		return g;
	}

	public static Text Label(string name, Transform parent, string en, string fr = null)
	{
		Text text = Ui(name, parent).AddComponent<Text>();
		text.text = en;
		// A MultiLangText is added only when a French text is given.
		if (fr != null)
		{
			MultiLangText lang = text.gameObject.AddComponent<MultiLangText>();
			lang.EN = en;
			lang.FR = fr;
		}
		return text;
	}

	public static GameObject Button(string name, Transform parent, string en, string fr = null)
	{
		GameObject g = Ui(name, parent);
		g.AddComponent<Button>();
		// The text is a child named Label, found at the button's path plus /Label.
		Label("Label", g.transform, en, fr);
		return g;
	}

	public static GameObject Inactive(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	// Missing sounds and art are blank placeholders.
	public static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	public static Sprite Art(string name)
	{
		return Sprite.Create(new Texture2D(64, 64) { name = name }, new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));
	}

	/// <summary>The kit's managers that both scenes hold: camera, constants, sounds, languages, Facebook.</summary>
	public static GameObject Kit()
	{
		// Every object here is a root; the MainCamera tag lets Camera.main, which Host's touches
		// use, find this camera at z = -10.
		GameObject camera = Object("Main Camera", null, 0, 0);
		camera.transform.localPosition = new Vector3(0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		GameConstants constants = Object("GameConstants", null).AddComponent<GameConstants>();
		constants.GameName = "My Cute Cat";
		constants.Get8secUrl = "http://games.example/MyCuteCat/";
		constants.UseVidCoin = true;
		constants.VidCoinGameId = "mycutecat";
		constants.VidCoinPlacementCodeFreeMoney = "freecoins";
		constants.VidCoinPlacementCodeContinue = "continue";
		constants.UnityAdsGameId_Android = "1000001";
		constants.UnityAdsGameId_IOS = "1000002";
		constants.LeaderboardId_Android = "mycutecat.leaderboard";
		constants.LeaderboardId_IOS = "mycutecat.leaderboard";

		GameObject sound = Object("SoundManager", null);
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundManager>();
		Object("MultiLangManager", null).AddComponent<MultiLangManager>();
		GameObject facebook = Object("Facebook", null);
		facebook.AddComponent<FacebookFeaturesManager>();
		return facebook;
	}
}
