/*
 * Plays sound effects through one AudioSource on the same object, as one-shots, as a loop or at a
 * given volume. Every play method first checks the SoundFX setting in UserConfig.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{
	private AudioSource MenuSoundAudioSource;
	public static SoundManager Instance;



	// --------------------------------------
	// NATIVE FUNCTIONS
	//---------------------------------------

	void Awake()
	{
		Instance = this;

		MenuSoundAudioSource = GetComponent<AudioSource>();
		if (MenuSoundAudioSource == null)
		{
			Debug.LogError("[SoundManager] Please attach an AudioSource component to the SoundManager gameobject");
		}
	}

	// --------------------------------------
	// PUBLIC FUNCTIONS
	//---------------------------------------

	public void SetPitch(float p)
	{
		// Pitch applies to every sound this source plays, including the loop.
		this.MenuSoundAudioSource.pitch = p;
	}
	
	public void Play(AudioClip clip)
	{
		if (!UserConfig.SoundFX)
		{
			Debug.Log("[SoundManager] SoundFX are disabled in UserConfig. Aborting sound play.");
			return;
		}
		
		Debug.Log("Playing...");
		if (MenuSoundAudioSource != null && clip != null)
		{
			Debug.Log("with source and clip : "+clip.name);
			// PlayOneShot layers the clip over whatever the source is already playing, so a
			// running loop keeps going.
			MenuSoundAudioSource.PlayOneShot(clip);
		}
	}

	public void PlayInLoop(AudioClip clip)
	{
		if (!UserConfig.SoundFX)
		{
			Debug.Log("[SoundManager] SoundFX are disabled in UserConfig. Aborting sound play.");
			return;
		}
		
		Debug.Log("Looping...");
		if (MenuSoundAudioSource != null && clip != null)
		{
			Debug.Log("with source and clip : "+clip.name);
			// The loop replaces any clip set earlier; StopLooping is the matching call.
			MenuSoundAudioSource.loop = true;
			MenuSoundAudioSource.clip = clip;
			MenuSoundAudioSource.Play();
		}
	}

	public void StopLooping()
	{
		this.MenuSoundAudioSource.loop = false;
		MenuSoundAudioSource.Stop();
	}

	public void PlayAtVolume(AudioClip clip, float volume)
	{
		if (!UserConfig.SoundFX)
		{
			Debug.Log("[SoundManager] SoundFX are disabled in UserConfig. Aborting sound play.");
			return;
		}
		
		// The previous volume is restored right after the one-shot starts, so later sounds keep
		// their usual level.
		float oldVol = MenuSoundAudioSource.volume;
		MenuSoundAudioSource.volume = volume;
		
		if (MenuSoundAudioSource != null && clip != null)
		{
			MenuSoundAudioSource.PlayOneShot(clip);
		}
		MenuSoundAudioSource.volume = oldVol;
	}



}
