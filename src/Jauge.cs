/*
 * Drives a segmented gauge. A value clamped between MinValue and MaxValue decides how many of the
 * listed objects are active, and the display is recomputed every frame as well as on each
 * SetJaugeValue call.
 */
using UnityEngine;
using System.Collections.Generic;

public class Jauge : MonoBehaviour {

	public float MinValue;
	public float MaxValue = 100; 
	public float CurrentValue { get {return m_CurrentValue;}} 
	public float m_CurrentValue; 
	public List<GameObject> FilledGameObjects = new  List<GameObject>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		UpdateJaugeDisplay();
	}
	
	public void SetJaugeValue(float v)
	{
		float clampValue = Mathf.Clamp(v, MinValue, MaxValue);
		m_CurrentValue = clampValue;
		UpdateJaugeDisplay();
	}
	
	public void UpdateJaugeDisplay()
	{
		int FilledCount = FilledGameObjects.Count;

		// Each object covers an equal slice of the range. For example, range 0–100 with 4 objects
		// gives a step of 25, so a value of 60 yields 2.4 steps and activates indices 0, 1 and 2
		// while index 3 is deactivated.
		float stepWidth = (MaxValue - MinValue)/ FilledCount;
		float nbStepFilled = (CurrentValue - MinValue) / stepWidth;

		for (int i = 0 ; i <= FilledCount - 1 ; i++)
		{
			if ( i < nbStepFilled)
			{
				FilledGameObjects[i].SetActive(true);
			}
			else
			{
				FilledGameObjects[i].SetActive(false);
			}
		}
	}
}
