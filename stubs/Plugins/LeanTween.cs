// Stand-in for the LeanTween tweening library: linear moves and scales advanced every frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static LeanTweenUpdater updater;

	static LeanTween()
	{
		// The tween list empties when the host starts a new game, a hook only this stub has.
		Player.Resetting += () => tweens.Clear();
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		return Add(new LTDescr(gameObject, false, gameObject.transform.position, to, time));
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		return Add(new LTDescr(gameObject, true, gameObject.transform.localScale, to, time));
	}

	public static void cancel(GameObject gameObject)
	{
		tweens.RemoveAll(tween => tween.gameObject == gameObject);
	}

	static LTDescr Add(LTDescr tween)
	{
		if (updater == null)
		{
			GameObject host = new GameObject("LeanTween");
			host.hideFlags = HideFlags.HideInHierarchy;
			UnityEngine.Object.DontDestroyOnLoad(host);
			updater = host.AddComponent<LeanTweenUpdater>();
		}
		tweens.Add(tween);
		return tween;
	}

	internal static void Advance(float deltaTime)
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			if (!tweens.Contains(tween))
				continue;
			if (tween.gameObject == null)
			{
				tweens.Remove(tween);
				continue;
			}
			tween.elapsed += deltaTime;
			float t = tween.time > 0 ? Mathf.Min(tween.elapsed / tween.time, 1) : 1;
			Vector3 value = tween.from + (tween.to - tween.from) * t;
			if (tween.scales)
				tween.gameObject.transform.localScale = value;
			else
				tween.gameObject.transform.position = value;
			if (t >= 1)
			{
				tweens.Remove(tween);
				if (tween.onComplete != null)
					tween.onComplete();
			}
		}
	}
}

public class LTDescr
{
	internal readonly GameObject gameObject;
	internal readonly bool scales;
	internal readonly Vector3 from, to;
	internal readonly float time;
	internal float elapsed;
	internal Action onComplete;

	internal LTDescr(GameObject gameObject, bool scales, Vector3 from, Vector3 to, float time)
	{
		this.gameObject = gameObject;
		this.scales = scales;
		this.from = from;
		this.to = to;
		this.time = time;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}
}

class LeanTweenUpdater : MonoBehaviour
{
	void Update()
	{
		LeanTween.Advance(Time.deltaTime);
	}
}
