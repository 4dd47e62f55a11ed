using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new player each test: a fresh save folder, the Menu loaded, what the game prints kept.</summary>
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// A new folder per test, so no test sees another's saves; Dispose deletes it.
	/// </summary>
	protected readonly string Folder = Path.Combine(Path.GetTempPath(), "mycutecat-" + Guid.NewGuid().ToString("N"));
	readonly TextWriter console = Console.Out;
	StringWriter output = new StringWriter();

	protected GameTest()
	{
		// Set before the launch so texts are English unless a test switches language and
		// relaunches.
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		// Redirected before the launch so the launch's own output is kept too.
		Console.SetOut(output);
		Host.Start(Folder, "Menu");
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(Folder, true);
	}

	/// <summary>What the game printed since the last call.</summary>
	protected string Log()
	{
		string text = output.ToString();
		// Clearing the builder makes the next call return only new text.
		output.GetStringBuilder().Clear();
		return text;
	}

	protected void Play(params string[] lines)
	{
		foreach (string line in lines)
		{
			Host.Execute(line);
		}
	}

	/// <summary>Quits and launches the game again on the same saves.</summary>
	protected void Restart(string scene = "Menu")
	{
		Host.Start(Folder, scene);
	}

	protected static T Get<T>(string path)
	{
		GameObject found = Host.Find(path);
		Assert.True(found != null, path + " is not on screen");
		return found.GetComponent<T>();
	}

	protected static bool Shown(string path)
	{
		return Host.Find(path) != null;
	}

	/// <summary>Plays, walks through the first tutorial and claims the first reward: the HUD shows.</summary>
	protected void EnterRoom()
	{
		Play("press MenuScript Play");
		// The reward panel shows only on a day a reward is claimable.
		if (Shown("Panel Daily Reward")) Play("press Panel Daily Reward TryClaimReward");
		while (TutorialManager.Instance.InTutorial)
		{
			Play("tap Floor");
		}
		Play("press UIGameplayController ShowHUD");
		// Drops the output of getting in, so tests read only their own.
		Log();
	}

	protected static Pet Cat { get { return PetManager.Instance.CurrentPet; } }
}
