// Stand-in for Unity's static services: Application, Debug, Time, Input, Screen, PlayerPrefs, Physics, Handheld.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public enum SystemLanguage { English, French }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum TextureFormat { RGB24 }

	public enum KeyCode
	{
		None, Space, Return, Escape,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public struct Touch
	{
		public TouchPhase phase { get; internal set; }
		public Vector2 position { get; internal set; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class YieldInstruction { }

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction { }

	public static class Application
	{
		public static string persistentDataPath { get; internal set; }

		public static string loadedLevelName { get; internal set; }

		public static SystemLanguage systemLanguage
		{
			// Only English or French, taken from the current culture, where Unity reports the
			// device's language from many more values.
			get { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "fr" ? SystemLanguage.French : SystemLanguage.English; }
		}

		/// <summary>Loads the scene at the end of the current frame.</summary>
		public static void LoadLevel(string name) { Player.RequestLoad(name); }

		/// <summary>
		/// OpenURL, CaptureScreenshot and Vibrate only print a line here; Unity opens the URL,
		/// saves an image file and vibrates the device.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[Application] OpenURL " + url); }

		public static void CaptureScreenshot(string filename) { Console.WriteLine("[Application] CaptureScreenshot " + filename); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("[Handheld] Vibrate"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float timeScale = 1;

		internal static void Reset()
		{
			time = 0;
			deltaTime = 0;
			unscaledTime = 0;
			timeScale = 1;
		}

		internal static void Advance(float seconds)
		{
			deltaTime = seconds * timeScale;
			time += deltaTime;
			unscaledTime += seconds;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Always 640 by 960 in this stub, unlike Unity, which reports the real screen or window
		/// size.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	public static class Input
	{
		static bool held, wasHeld, mouseDown, keyWanted;
		static KeyCode key, keyDown;
		static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get; private set; }

		/// <summary>The host puts the finger (mouse button 0) down or up at a screen point.</summary>
		public static void SetPointer(Vector3 screenPosition, bool down)
		{
			mousePosition = screenPosition;
			held = down;
		}

		/// <summary>The host presses a key: it is down for the next frame.</summary>
		public static void PressKey(KeyCode code)
		{
			key = code;
			keyWanted = true;
		}

		internal static void Reset()
		{
			held = wasHeld = mouseDown = keyWanted = false;
			keyDown = KeyCode.None;
			mousePosition = Vector3.zero;
			touches = new Touch[0];
		}

		internal static void NextFrame()
		{
			bool up = !held && wasHeld;
			mouseDown = held && !wasHeld;
			wasHeld = held;
			keyDown = keyWanted ? key : KeyCode.None;
			keyWanted = false;
			TouchPhase phase = mouseDown ? TouchPhase.Began : (up ? TouchPhase.Ended : TouchPhase.Stationary);
			touches = held || up ? new[] { new Touch { phase = phase, position = new Vector2(mousePosition.x, mousePosition.y) } } : new Touch[0];
		}

		public static bool GetMouseButton(int button) { return button == 0 && wasHeld; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static bool GetKeyDown(KeyCode code) { return code != KeyCode.None && keyDown == code; }

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }
	}

	/// <summary>Kept in a file under persistentDataPath, written through, so values survive a restart.</summary>
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store = new Store();

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		internal static void Load()
		{
			store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
		}

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true }));
		}

		public static bool HasKey(string key)
		{
			return store.Ints.ContainsKey(key) || store.Floats.ContainsKey(key) || store.Strings.ContainsKey(key);
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return store.Ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { return store.Floats.TryGetValue(key, out float v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue) { return store.Strings.TryGetValue(key, out string v) ? v : defaultValue; }

		public static void SetInt(string key, int value) { Set(store.Ints, key, value); }
		public static void SetFloat(string key, float value) { Set(store.Floats, key, value); }
		public static void SetString(string key, string value) { Set(store.Strings, key, value); }

		static void Set<T>(Dictionary<string, T> values, string key, T value)
		{
			store.Ints.Remove(key);
			store.Floats.Remove(key);
			store.Strings.Remove(key);
			values[key] = value;
			// Every Set writes the file at once, where Unity writes PlayerPrefs to disk on Save or
			// when the application quits.
			Save();
		}
	}

	public static class Physics
	{
		/// <summary>The nearest active BoxCollider that the ray passes through, with the point where it enters.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			// Only BoxColliders are tested and no layer is skipped, unlike Unity, which tests
			// every kind of collider and skips the Ignore Raycast layer by default.
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled))
			{
				float distance;
				if (box.Enter(ray, out distance) && distance < nearest)
				{
					nearest = distance;
					hitInfo = new RaycastHit { collider = box, point = ray.origin + ray.direction * distance };
				}
			}
			return nearest < float.MaxValue;
		}
	}
}
