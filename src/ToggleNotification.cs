/*
 * Binds the toggle to UserConfig's notification setting, which is read at start and written on
 * each click.
 */
using UnityEngine;

public class ToggleNotification : ToggleButton
{
	protected override void Action(bool isOn)
	{
		UserConfig.SetNotification(isOn);
	}
	
	protected override bool GetStartingValue()
	{
		return UserConfig.Notification;
	}
}
