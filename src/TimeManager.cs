/*
 * Sets Time.timeScale to a slow-motion value and eases it back to 1 over a duration measured in
 * unscaled time.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour 
{
	public static TimeManager Instance;
	float LastEffectStartTime = 0;
	float LastEffectEndTime = 0;
	float TargetTimeScale = 1;
	float LastEffectDuration = 1;

	// -------------------------------------
	// NATIVE FUNCTIONS
	//--------------------------------------
	void Awake()
	{
		Instance = this;
	}

	void Start () 
	{
	}
	
	void Update () 
	{
		if (Time.timeScale != TargetTimeScale)
		{
			// t grows from 0 toward 1 over the duration; e.g. with a duration of 2, t is 0.5 one
			// second in. Lerp clamps t, so the scale lands on exactly 1 once the time is up.
			float t = ((Time.unscaledTime-LastEffectStartTime) / LastEffectDuration);
			Time.timeScale = Mathf.Lerp(Time.timeScale, TargetTimeScale, t);
		}
	}
	// -------------------------------------
	// PUBLIC FUNCTIONS
	//--------------------------------------
	public void StartSlowMoEffect(float timescale, float duration)
	{
		if (duration == 0)
		{
			duration = 1;
		}
		TargetTimeScale = 1;
		Time.timeScale = timescale;
		LastEffectStartTime = Time.unscaledTime;
		LastEffectDuration = duration;
	}
}
