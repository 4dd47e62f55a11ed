/*
 * Simulates a virtual cat whose food, water and fun meters drop each second while running and by
 * wall-clock time after a pause, and drives its movement, animations, sounds, particles, faces and
 * colors. MoveTo, GoToSleep and GoPlay tween the object with LeanTween and end in an Animator
 * state, while the Start and Stop methods clear conflicting Animator bools first. Feeding and play
 * methods raise a meter up to PetManager's maximum, show a happy face for three seconds, then fall
 * back to SetRestingExpression. ToJSON, FillValuesFromJSON and the Save and Load methods keep
 * meters, dates, level and color in a file.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using System.Globalization;

/// <summary>
/// Pet.
/// </summary>
public class Pet : ContinuousInteractable
{
		private const string SaveFileName = "ptdata.txt";
		/// <summary>
		/// Round-trip date format used to both write and parse the three dates; ToJSON and
		/// FillValuesFromJSON must share it or ParseExact throws.
		/// </summary>
		private const string FMT = "O";

		#region Consecutive Days
		/// <summary>
		/// The Update methods subtract decay for the seconds since each date, then reset it to now.
		/// </summary>
		public DateTime LastFoodDate, LastWaterDate, LastFunDate;
		#endregion

		public float CurrentFoodLevel, CurrentWaterLevel, CurrentFunLevel;

		public float MovingSpeed = 1;
		public float RunningMultiplier = 2.5f;
		public float DoubleClickDistance = 5;

		public int FoodDecayOneEveryXSecond = 15, FunDecayOneEveryXSecond = 10, WaterDecayOneEveryXSecond = 35;
		/// <summary>
		/// Removed once per second by DecayValuesForOneSecond and multiplied by elapsed seconds in
		/// the Update methods.
		/// </summary>
		public float FoodDecayPerSecond = 0.045f, FunDecayPerSecond = 0.035f, WaterDecayPerSecond = 0.09f;

		private Animator m_Animator;

		public AudioClip Angry, Happy, Caresse, Hungry, Thirsty, Sleeping;

		public ParticleSystem m_FunParticle, m_FoodParticle, m_WaterParticle;

		public List<GameObject> NormalExpression = new List<GameObject>(), 
								HappyExpression = new List<GameObject>(), 
								SadExpression = new List<GameObject>();

		public List<SpriteRenderer> ColoredRenderers = new List<SpriteRenderer> (),
									DarkerRenderers = new List<SpriteRenderer> (),
									OptionRenderers = new List<SpriteRenderer> ();

		public List<AudioClip> Meows = new List<AudioClip>();

		#region Save Values
		private JSONObject sav;

		#endregion

		#region Target
		private Basket targetBasket;
		/// <summary>
		/// Last walk target, used to spot a second tap near the same place; it starts far away so a
		/// first tap is not taken as a repeat.
		/// </summary>
		private Vector3 lastTarget = new Vector3(1000,0,0);
		private Toy lastToy;
		#endregion

		#region Color / Skin 
		public int ColorIndex;
		#endregion 

		#region Level
		public int PetLevel;
		#endregion

		private void Awake()
		{
			m_Animator = GetComponent<Animator> ();
		}

		private void Start()
		{
				//Start decay check
				InvokeRepeating ("DecayValuesForOneSecond", 1, 1);

				//Start emotion sound system
				InvokeRepeating("PlayEmotionSound", 2.5f, 5);
		}

		/// <summary>
		/// Face last applied by SetRestingExpression; null forces the next call to apply one.
		/// </summary>
		bool? lastExpressionIsSad;
		private void Update()
		{
			if(Input.GetKeyDown(KeyCode.C))
			{
				ApplyRandomColorToRenderers();
			}
		}
		/// <summary>
		/// Moves the pet to a given position
		/// </summary>
		/// <param name="pos">Position.</param>
		public void MoveTo(Vector3 pos)
		{
				// Any move wakes the pet, which also stops the looping sound and lowers the basket
				// front.
				StopSleeping();


				//Cancel existing movements
				LeanTween.cancel(this.gameObject);

				//Flip sprites on X axis to match movement direction
				if(pos.x > transform.position.x)
				{
						// Moving right mirrors the sprites with a negative X scale.
						transform.localScale = new Vector3(-1,1,1);
				}else
				{
						transform.localScale = Vector3.one;
				}

				//Actually move the cat
				Vector3 finalpos = new Vector3(pos.x, transform.position.y, pos.z);
				// Y stays the pet's own height. A target within DoubleClickDistance of the
				// previous walk target counts as a second tap and makes the pet run, and
				// lastTarget is then left unchanged.
				if(Vector3.Distance(finalpos, lastTarget) < DoubleClickDistance)
				{
						LeanTween.cancel(this.gameObject);
						StopWalking();
						RunTo (finalpos);
				}else
				{
						lastTarget = finalpos;
						StartWalking();
						// Duration is distance / MovingSpeed, so 5 units at speed 1 take 5
						// seconds.
						LeanTween.move(this.gameObject, finalpos, Vector3.Distance(transform.position, finalpos)/MovingSpeed).setOnComplete(StopWalking);
				}



		}

		/// <summary>
		/// Goes to sleep!
		/// </summary>
		public void GoToSleep(Basket b)
		{
				// Kept so StartSleeping and StopSleeping can toggle this basket's front state.
				this.targetBasket = b;

				//Init
				Vector3 pos = b.transform.position;


				//Cancel existing movements
				LeanTween.cancel(this.gameObject);

				//Flip sprites on X axis to match movement direction
				if(pos.x > transform.position.x)
				{
						transform.localScale = new Vector3(-1,1,1);
				}else
				{
						transform.localScale = Vector3.one;
				}

				//Actually move the cat
				Vector3 finalpos = new Vector3(pos.x, transform.position.y, pos.z);
				// Same repeat-tap rule as MoveTo, but both branches end in StartSleeping; running
				// takes 5 / 1 / 2.5 = 2 seconds for 5 units.
				if(Vector3.Distance(finalpos, lastTarget) < DoubleClickDistance)
				{
						LeanTween.cancel(this.gameObject);
						StopWalking();
						StartRunning();
						LeanTween.move(this.gameObject, finalpos, Vector3.Distance(transform.position, finalpos)/MovingSpeed/RunningMultiplier).setOnComplete(StartSleeping);
				}else
				{
						lastTarget = finalpos;
						StartWalking();
						LeanTween.move(this.gameObject, finalpos, Vector3.Distance(transform.position, finalpos)/MovingSpeed).setOnComplete(StartSleeping);
				}

		}

		public void GoPlay(Toy t)
		{
			// TriggerPlaying reads this toy's fun amount on arrival.
			this.lastToy = t;

			//Init
			Vector3 pos = t.transform.position;


			//Cancel existing movements
			LeanTween.cancel(this.gameObject);

			//Flip sprites on X axis to match movement direction
			if(pos.x > transform.position.x)
			{
				transform.localScale = new Vector3(-1,1,1);
			}else
			{
				transform.localScale = Vector3.one;
			}

			//Actually move the cat
			Vector3 finalpos = new Vector3(pos.x, transform.position.y, pos.z);
			if(Vector3.Distance(finalpos, lastTarget) < DoubleClickDistance)
			{
				LeanTween.cancel(this.gameObject);
				StopWalking();
				StartRunning();
				LeanTween.move(this.gameObject, finalpos, Vector3.Distance(transform.position, finalpos)/MovingSpeed/RunningMultiplier).setOnComplete(TriggerPlaying);
			}else
			{
				lastTarget = finalpos;
				StartWalking();
				LeanTween.move(this.gameObject, finalpos, Vector3.Distance(transform.position, finalpos)/MovingSpeed).setOnComplete(TriggerPlaying);
			}

		}
		/// <summary>
		/// Runs to a given position
		/// </summary>
		/// <param name="pos">Position.</param>
		public void RunTo(Vector3 pos)
		{
			StartRunning();
			// StopRunning clears the Running bool on arrival.
			LeanTween.move(this.gameObject, pos, Vector3.Distance(transform.position, pos)/MovingSpeed/RunningMultiplier).setOnComplete(StopRunning);

		}

		public void StartWalking()
		{
				// Walking, running, sleeping and caressing are treated as exclusive, so each Start
				// method clears the others first.
				StopCaresse();
				StopRunning();
				StopSleeping();

				m_Animator.SetBool("Walking", true);
		}

		public void StopWalking()
		{
				m_Animator.SetBool("Walking", false);
		}
		
		public void StartRunning()
		{
				StopCaresse();
				StopWalking();
				StopSleeping();

				m_Animator.SetBool("Running", true);
		}
		
		public void StopRunning()
		{
				m_Animator.SetBool("Running", false);
		}

		public void StartSleeping()
		{
					if(targetBasket != null)
					targetBasket.SetFrontState(true);

			
				StopRunning();
				StopCaresse();
				StopWalking();

				m_Animator.SetBool("Sleeping", true);
				SoundManager.Instance.PlayInLoop(Sleeping);
		}
		
		public void StopSleeping()
		{

			// Stops SoundManager's loop whichever clip it is.
			SoundManager.Instance.StopLooping();

			if(targetBasket != null)
					targetBasket.SetFrontState(false);


				m_Animator.SetBool("Sleeping", false);
		}

		public void StartCaresse()
		{
				// Returning early while caressed keeps repeated calls from stacking another
				// AddFunFromCaresse repeat.
				if (m_Animator.GetBool("Caresse")) return;
				StopRunning();
				StopWalking();
				StopSleeping();
				
				m_Animator.SetBool("Caresse", true);

				//Sound
				SoundManager.Instance.PlayInLoop(Caresse);

				// One fun every 0.2 seconds gives 5 fun per second until StopCaresse cancels it.
				InvokeRepeating ("AddFunFromCaresse", 0.2f, 0.2f);

				// Fun particles loop for the whole caress; GiveFun turns looping off again.
				m_FunParticle.loop = true;
				if (!m_FunParticle.isPlaying)
					m_FunParticle.Play ();
		}
		public void AddFunFromCaresse()
		{
			LastFunDate =  DateTime.Now;
			CurrentFunLevel = Mathf.Min (CurrentFunLevel + 1f, PetManager.Instance.MaxFunLevel);
		}
		public void StopCaresse()
		{
				m_Animator.SetBool("Caresse", false);
			 
			 //Sound
			 SoundManager.Instance.StopLooping();
			CancelInvoke ("AddFunFromCaresse");
			m_FunParticle.Stop ();

		}
		public void TriggerJumping()
		{
				StopRunning();
				StopWalking();
				StopSleeping();

				m_Animator.SetTrigger("Jumping");
		}


		public void TriggerPlaying()
		{

			StopRunning();
			StopWalking();
			StopSleeping();

			// Fun comes from the toy stored by GoPlay.
			GiveFun(lastToy.FunOnInteraction);
				m_Animator.SetTrigger("Playing");
		}


		/// <summary>
		/// Plays model emotion sound (hungry, thirsty or normal)
		/// </summary>
		public void PlayEmotionSound()
		{
				//Scenario tree: Is hungry? Is hungry AND thirsty? Is thirsty? or Is Fine?
								
				List<AudioClip> emotions = new List<AudioClip>();
				// Each low meter adds its clip (food or water under 25, fun under 40) and one is
				// picked at random, so food 20 with fun 30 gives Hungry or Angry equally. With
				// none low a random Meows entry plays, so Meows needs a clip.
				if(CurrentFoodLevel < 25)
				{
						emotions.Add(Hungry);
				}
				if(CurrentWaterLevel < 25)
				{
						emotions.Add(Thirsty);
				}
				if(CurrentFunLevel < 40)
				{
						emotions.Add(Angry);
				}
				if(emotions.Count > 0)
						SoundManager.Instance.Play(emotions[UnityEngine.Random.Range(0, emotions.Count)]);
				else
						SoundManager.Instance.Play(Meows[UnityEngine.Random.Range(0, Meows.Count)]);
		}


		/// <summary>
		/// Sets the normal or minimum-stats expression.
		/// </summary>
		public void SetRestingExpression()
		{
			bool sadExpression = false;
			
			if (CurrentFunLevel < 40 || CurrentFoodLevel < 25 || CurrentWaterLevel < 25)
			{
				sadExpression = true;
			}
			
			// Objects switch only when the result changes, since DecayValuesForOneSecond calls
			// this every second.
			if(lastExpressionIsSad != sadExpression)
			{
				if(sadExpression)
				{
					SetSadExpression();
				}else
				{
					SetNormalExpression();
				}
				lastExpressionIsSad = sadExpression;
			}
		}
		
		/// <summary>
		/// Sets the normal expression.
		/// </summary>
		public void SetNormalExpression()
		{
			foreach(GameObject g in NormalExpression)
			{
				g.SetActive(true);
			}
			foreach(GameObject g in HappyExpression)
			{
				g.SetActive(false);
			}
			foreach(GameObject g in SadExpression)
			{
				g.SetActive(false);
			}
		}
		
		/// <summary>
		/// Sets the happy expression
		/// </summary>
		public void SetHappyExpression()
		{
			// Clearing the cached face makes the delayed SetRestingExpression reapply normal or
			// sad after the happy face.
			lastExpressionIsSad = null;
			foreach(GameObject g in NormalExpression)
			{
				g.SetActive(false);
			}
			foreach(GameObject g in HappyExpression)
			{
				g.SetActive(true);
			}
			foreach(GameObject g in SadExpression)
			{
				g.SetActive(false);
			}
		}

		/// <summary>
		/// Sets the sad expression
		/// </summary>
		public void SetSadExpression()
		{
			foreach(GameObject g in NormalExpression)
			{
				g.SetActive(false);
			}
			foreach(GameObject g in HappyExpression)
			{
				g.SetActive(false);
			}
			foreach(GameObject g in SadExpression)
			{
				g.SetActive(true);
			}
		}

		#region Notifications calculation methods
		
		/// <summary>
		/// Seconds, truncated, until food decays to 20: food 80 gives (80 - 20) / 0.045 = 1333; 0
		/// when already below 20.
		/// </summary>
		public int GetTimeBeforeFoodIsLow()
		{
			float currentFood = CurrentFoodLevel;
			float lowFood = 20;
			float ratio = (currentFood - lowFood);
			if (ratio < 0)
				return 0;
			
			int seconds = (int) ((ratio) /  FoodDecayPerSecond);
			
			return seconds;
		}

		/// <summary>
		/// Same for water: 60 / 0.09 = 666 from 80.
		/// </summary>
		public int GetTimeBeforeWaterIsLow()
		{
			float currentWater = CurrentWaterLevel;
			float lowWater = 20;
			float ratio = (currentWater - lowWater);
			if (ratio < 0)
				return 0;
			
			int seconds = (int) ((ratio) /  WaterDecayPerSecond);
			
			return seconds;
		}

		/// <summary>
		/// Same for fun: 60 / 0.035 = 1714 from 80.
		/// </summary>
		public int GetTimeBeforeFunIsLow()
		{
			float CurrentFun = CurrentFunLevel;
			float lowFun = 20;
			float ratio = (CurrentFun - lowFun);
			if (ratio < 0)
				return 0;
			
			int seconds = (int) ((ratio) /  FunDecayPerSecond);
			
			return seconds;
		}

		/// <summary>
		/// Seconds until water reaches 0, e.g. 80 / 0.09 = 888.
		/// </summary>
		public int GetTimeBeforeWaterIsCritical()
		{
			float CurrentWater = CurrentWaterLevel;
			if (CurrentWater < 0)
				return 0;
			
			int seconds = (int) ((CurrentWater) /  WaterDecayPerSecond);
			
			return seconds;
		}
		
		/// <summary>
		/// Seconds until food reaches 0, e.g. 80 / 0.045 = 1777.
		/// </summary>
		public int GetTimeBeforeFoodIsCritical()
		{
			float CurrentFood = CurrentFoodLevel;
			if (CurrentFood < 0)
				return 0;
			
			int seconds = (int) ((CurrentFood) /  FoodDecayPerSecond);
			
			return seconds;
		}

		/// <summary>
		/// Seconds until fun reaches 0, e.g. 80 / 0.035 = 2285.
		/// </summary>
		public int GetTimeBeforeFunIsCritical()
		{
			float CurrentFun = CurrentFunLevel;
			if (CurrentFun < 0)
				return 0;
			
			int seconds = (int) ((CurrentFun) /  FunDecayPerSecond);
			
			return seconds;
		}

				
		#endregion
		
		
		#region Update data method
		
		public void UpdateValuesWithPassedTime()
		{
				UpdateFoodLevel();
				UpdateFunLevel();
				UpdateWaterLevel();
		}
		
		/// <summary>
		/// Every second, we remove the amount set by FoodDecayPerSecond and 
		/// FunDecayPerSecond from the current values, thus setting the proper cat expression
		/// </summary>
		public void DecayValuesForOneSecond()
		{
			// Each meter loses its per-second amount, floored at 0.
			CurrentFoodLevel = Mathf.Max(CurrentFoodLevel - FoodDecayPerSecond, 0);
			CurrentWaterLevel = Mathf.Max(CurrentWaterLevel - WaterDecayPerSecond, 0);
			CurrentFunLevel = Mathf.Max(CurrentFunLevel - FunDecayPerSecond, 0);
			
			SetRestingExpression();
		}
		
		
		/// <summary>
		/// Feeds the pet.
		/// </summary>
		public void GiveFood(int n)
		{
			LastFoodDate =  DateTime.Now;
			
			// Capped at MaxFoodLevel, so 90 plus 20 gives 100.
			CurrentFoodLevel = Mathf.Min(CurrentFoodLevel + n, PetManager.Instance.MaxFoodLevel);
			SetHappyExpression();
			// Returns from the happy face after 3 seconds.
			Invoke("SetRestingExpression", 3);
			
			TriggerJumping();
			
			//Sound
			SoundManager.Instance.Play(Happy);
			
			//Particle
			m_FoodParticle.Stop();
			// Stopping first restarts the burst even if it is still playing.
			m_FoodParticle.Play();
		}

		public void GiveWater(int n)
		{
			LastWaterDate =  DateTime.Now;
			
			CurrentWaterLevel = Mathf.Min(CurrentWaterLevel + n, PetManager.Instance.MaxWaterLevel);
			SetHappyExpression();
			Invoke("SetRestingExpression", 3);
			
			TriggerJumping();
			
			//Sound
			SoundManager.Instance.Play(Happy);
			
			//Particle

			m_WaterParticle.Stop();
			m_WaterParticle.Play();
		}

		public void GiveFun(int n)
		{
			 LastFunDate =  DateTime.Now;
			 
			CurrentFunLevel = Mathf.Min(CurrentFunLevel + n, PetManager.Instance.MaxFunLevel);
			SetHappyExpression();
			Invoke("SetRestingExpression", 3);
			
			//Particle
			m_FunParticle.Stop();
			m_FunParticle.loop = false;
			m_FunParticle.Play();
		}
		
		public void UpdateFunLevel()
		{
			float previous = CurrentFunLevel;
			// Elapsed real seconds times the rate: 1000 seconds at 0.035 removes 35 fun.
			float nbsecdiff = (float) (DateTime.Now - LastFunDate).TotalSeconds;
			float withdecay = nbsecdiff *  FunDecayPerSecond;
			
			// Resetting the date keeps the same span from being subtracted again next call.
			LastFunDate = DateTime.Now;
			
			CurrentFunLevel = Mathf.Max(0, (previous - withdecay));
			SetRestingExpression();
		}
		
		public void UpdateFoodLevel()
		{
			float previous = CurrentFoodLevel;
			// 600 seconds at 0.045 removes 27 food.
			float nbsecdiff = (float) (DateTime.Now - LastFoodDate).TotalSeconds;
			float withdecay = nbsecdiff *  FoodDecayPerSecond;
			
			LastFoodDate = DateTime.Now;
			
			CurrentFoodLevel = Mathf.Max(0, (previous - withdecay));

		}

		public void UpdateWaterLevel()
		{
			float previous = CurrentWaterLevel;
			float nbsecdiff = (float) (DateTime.Now - LastWaterDate).TotalSeconds;
			// 600 seconds at 0.09 removes 54 water.
			float withdecay = nbsecdiff *  WaterDecayPerSecond;
			
			LastWaterDate = DateTime.Now;
			
			CurrentWaterLevel = Mathf.Max(0, (previous - withdecay));
		}


		#endregion
		

		public void ApplyRandomColorToRenderers()
		{
			// Rerolls until the index differs from ColorIndex, so CatColors needs some other index
			// for the loop to end.
			int newIndex = UnityEngine.Random.Range(0, PetManager.Instance.CatColors.Count);
			while(newIndex == ColorIndex)
			{
				newIndex = UnityEngine.Random.Range(0, PetManager.Instance.CatColors.Count);
			}
			ApplyColorIndexToRenderers(newIndex);
		}

		public void ApplyColorIndexToRenderers(int index)
		{
			// The index must be valid in CatColors, DarkCatColors and OptionColors alike.
			ColorIndex = index;
			foreach(SpriteRenderer Renderer in ColoredRenderers)
			{
				Renderer.color = PetManager.Instance.CatColors[ColorIndex];
			}
			foreach(SpriteRenderer Renderer in DarkerRenderers)
			{
				Renderer.color = PetManager.Instance.DarkCatColors[ColorIndex];
			}
			foreach(SpriteRenderer Renderer in OptionRenderers)
			{
				Renderer.color = PetManager.Instance.OptionColors[ColorIndex];
			}
		}

		#region Save methods
		
		public JSONObject ToJSON()
		{
			// Keys written here must match those read by FillValuesFromJSON.
			JSONObject obj = new JSONObject();
			
			//Val
			obj.AddField("LastFoodDate", LastFoodDate.ToString (FMT));
			obj.AddField("LastWaterDate", LastWaterDate.ToString (FMT));
			obj.AddField("LastFunDate", LastFunDate.ToString (FMT));
			obj.AddField("CurrentFoodLevel", CurrentFoodLevel);
			obj.AddField("CurrentFunLevel", CurrentFunLevel);
			obj.AddField("CurrentWaterLevel", CurrentWaterLevel);
			obj.AddField("Level", PetLevel);
			obj.AddField("ColorIndex", ColorIndex);
			
			Debug.Log("JSON Result : " + obj.ToString(true));
			return obj;
			
		}
		
		public void SaveLocally()
		{
			string destination = Path.Combine(Application.persistentDataPath, SaveFileName);
			
			
			using(StreamWriter sw = new StreamWriter(destination))
			{
				sw.Write(this.ToJSON().ToString(true));
			}
			
			Debug.Log("Saved to : " + destination);
		}
		
		public void FillValuesFromJSON(JSONObject json)
		{
			
			// Each field must be present and dates must be in FMT, as ToJSON writes them.
			LastFoodDate = DateTime.ParseExact(json.GetField("LastFoodDate").str, FMT, CultureInfo.InvariantCulture);
			LastFunDate = DateTime.ParseExact(json.GetField("LastFunDate").str, FMT, CultureInfo.InvariantCulture);
			LastWaterDate = DateTime.ParseExact(json.GetField("LastWaterDate").str, FMT, CultureInfo.InvariantCulture);
			
			CurrentFoodLevel = json.GetField("CurrentFoodLevel").n;
			CurrentFunLevel = json.GetField("CurrentFunLevel").n;
			CurrentWaterLevel = json.GetField("CurrentWaterLevel").n;

			ColorIndex = (int) json.GetField("ColorIndex").n;
			ApplyColorIndexToRenderers(ColorIndex);

			PetLevel = (int) json.GetField("Level").n;





			Debug.Log("DATE FEEDING READ IS : " + LastFoodDate.ToString());
		}
		
		public void LoadLocally()
		{
			string source = Path.Combine(Application.persistentDataPath, SaveFileName);
			
			// Without a save file the current values stay untouched.
			if(File.Exists(source))
			{
				using (StreamReader sr = File.OpenText(source))
				{
					JSONObject loadedData = new JSONObject(sr.ReadToEnd());
					FillValuesFromJSON(loadedData);
				}
			}
			else
			{
				Debug.Log("Could not Open the file: " + source + " for reading.");
				return;
			}
		}
		
		
		
		#endregion

		public override void Action ()
		{
			base.Action ();

			// Each call restarts a 0.5-second StopCaresse timer, so the caress ends half a second
			// after the last call.
			StartCaresse();
			CancelInvoke("StopCaresse");
			Invoke("StopCaresse", 0.5f);
		}
}
