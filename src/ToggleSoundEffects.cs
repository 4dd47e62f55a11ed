/*
 * Binds the toggle to UserConfig's sound effects setting. Turning it on plays ConfirmationSound as
 * audible feedback.
 */
using UnityEngine;

public class ToggleSoundEffects : ToggleButton {
	public AudioClip ConfirmationSound;
	
	protected override void Action(bool isOn)
	{
		UserConfig.SetSoundFX(isOn);

		if (isOn)
		{
			SoundManager.Instance.Play(ConfirmationSound);
		}
	}
	
	protected override bool GetStartingValue()
	{
		return UserConfig.SoundFX;
	}
}
