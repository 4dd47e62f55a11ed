/*
 * Binds the toggle to UserConfig's vibration setting. Turning it on vibrates the device once as
 * feedback.
 */
using UnityEngine;

public class ToggleVibration : ToggleButton
{
	protected override void Action(bool isOn)
	{
		UserConfig.SetVibration(isOn);
		
		if (isOn)
		{
			Handheld.Vibrate();
		}

	}
	
	protected override bool GetStartingValue()
	{
		return UserConfig.Vibration;
	}
}
