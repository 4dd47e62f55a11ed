/*
 * Tweens this object's scale to TargetScale over Duration through LeanTween. Without Loop it runs
 * once at start; with Loop it repeats, snapping back to the starting scale between runs.
 */
using UnityEngine;

public class LeanTweenScale : MonoBehaviour {
	
	public Vector3 TargetScale;
	private Vector3 DefaultScale;
	public float Duration;
	public bool Loop;

	void Start() 
	{
		DefaultScale = transform.localScale;

		if (Loop)
		{
			InvokeRepeating("DoScaling", 0.0f, Duration + 0.20f);
			// Each cycle lasts Duration plus 0.2 s, and the reset fires 0.1 s after each tween
			// ends. For example, Duration 1 starts tweens at 0, 1.2 and 2.4 and resets at 1.1 and
			// 2.3.
			InvokeRepeating("RevertInstantly", Duration + 0.10f, Duration + 0.20f);
		}
		else
		{
			DoScaling();
		}
	}
	
	public void DoScaling()
	{
		LeanTween.scale(gameObject, TargetScale, Duration);
	}
	
	public void RevertInstantly()
	{
		transform.localScale = DefaultScale;
	}
	
}
