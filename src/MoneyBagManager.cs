/*
 * Every 30 seconds, starting 30 seconds after Awake, one random bag from MoneyBags is given a
 * value and shown with a sound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoneyBagManager : MonoBehaviour
{
	public static MoneyBagManager Instance;

	public List<MoneyBag> MoneyBags = new List<MoneyBag> ();

	/// <summary>
	/// Duplicates act as weights. Of the 16 entries, 12 give 10 (75%), 3 give 25 (18.75%) and 1
	/// gives 50 (6.25%).
	/// </summary>
	public List<int> PossibleValues = new List<int> {
		10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
		25, 25, 25,
		50
	};

	public AudioClip BagAppear;

	void Awake(){
		Instance = this;
		InvokeRepeating ("SpawnRandomBag", 30, 30);
	}

	public void SpawnBagWithValue(int value){
		// The random pick can land on a bag that is already shown; its value is then overwritten.
		int idx = UnityEngine.Random.Range (0, MoneyBags.Count);
		MoneyBags [idx].Value = value;
		MoneyBags [idx].gameObject.SetActive (true);

		SoundManager.Instance.Play (BagAppear);
	}

	public void SpawnRandomBag(){
		int idx = UnityEngine.Random.Range (0, MoneyBags.Count);
		int idx2 = UnityEngine.Random.Range (0, PossibleValues.Count);
		MoneyBags [idx].Value = PossibleValues[idx2];
		MoneyBags [idx].gameObject.SetActive (true);

		SoundManager.Instance.Play (BagAppear);
	}

	public void HideAllMoneyBags(){
		foreach (MoneyBag bag in MoneyBags) {
			bag.gameObject.SetActive (false);
		}
	}
}
