using UnityEngine;

public class ToggleNotification : ToggleButton
{
	protected override void Action(bool isOn)
	{
		UserConfig.SetVibration(isOn);
	}
	
	protected override bool GetStartingValue()
	{
		return UserConfig.Vibration;
	}
}
