/*
 * Binds the toggle to UserConfig's ambient sound setting, which is read at start and written on
 * each click.
 */
using UnityEngine;

public class ToggleAmbiantSound : ToggleButton
{
	protected override void Action(bool isOn)
	{
		UserConfig.SetAmbiantSound(isOn);
	}
	
	protected override bool GetStartingValue()
	{
		return UserConfig.AmbiantSound;
	}
}
