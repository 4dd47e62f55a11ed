/*
 * Singleton introduction panel. Displaying it plays a sound, activates the panel with a fade-in
 * and fills two titles and a body text. Dismissing it fades it out, fires the
 * OnIntroductionDismiss callback and plays a second sound. IntroductionInProgress pairs each
 * display with at most one dismissal.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PanelIntroduction : MonoBehaviour {

	public static PanelIntroduction Instance;

	public GameObject m_SelfGameObject;
	
	public Text Title1;
	public Text Title2;
	public Text Text;
	
	public AudioClip OnDisplaySound;
	public AudioClip OnDismissSound;
	
	public bool IntroductionInProgress = false;

	public Action OnIntroductionDismiss; 

	private CanvasGroup m_CanvasGroup;
	
	void Awake()
	{
		// Whichever instance wakes last becomes Instance.
		Instance = this;
		
		m_CanvasGroup = GetComponent<CanvasGroup>();
		
		if (m_CanvasGroup == null)
		{
			Debug.LogError("[PanelIntroduction] Can't get CanvasGroup component, make sure there is one on the Panel Introduction");
		}
		
		if (Title1 == null || Title2 == null || Text == null)
		{
			Debug.LogError("[PanelIntroduction] Public references for Title1, Title2 or Text is not set correctly.");			
		}
		
		// Starts hidden; either DisplayLevelIntroduction overload activates it again.
		m_SelfGameObject.SetActive(false);
	}

	public void DisplayLevelIntroduction(string title1, string title2, string text)
	{
		SoundManager.Instance.Play(OnDisplaySound);
		
		m_SelfGameObject.SetActive(true);
		m_SelfGameObject.AddComponent<CanvasGroupFadeIn>();
		
		IntroductionInProgress = true;
		
		Title1.text = title1;
		Title2.text = title2;
		Text.text = text;
	}
	
	/// <summary>
	/// Does the same as the string overload, taking the three texts from a LevelIntroduction.
	/// </summary>
	public void DisplayLevelIntroduction(LevelIntroduction intro)
	{
		SoundManager.Instance.Play(OnDisplaySound);
		
		m_SelfGameObject.SetActive(true);
		m_SelfGameObject.AddComponent<CanvasGroupFadeIn>();
		
		IntroductionInProgress = true;
		
		Title1.text = intro.Title1;
		Title2.text = intro.Title2;
		Text.text = intro.Text;
	}

	public void DismissIntroduction()
	{
		// A dismiss call while no introduction is shown does nothing, so the callback and sound
		// fire once per display.
		if (IntroductionInProgress)
		{
			// The flag is cleared before the callback runs, so a callback that opens a new
			// introduction keeps that introduction marked as in progress.
			IntroductionInProgress = false;

			gameObject.AddComponent<CanvasGroupFadeOut>();

			if (OnIntroductionDismiss != null)
			{
				OnIntroductionDismiss();
			}

			SoundManager.Instance.Play(OnDismissSound);
		}
	}
}
