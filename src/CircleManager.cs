/*
 * Runs one round of the circle game. Each NextStepGameplay call locks the active circle, spawns
 * and starts a faster one, and checks the circle just locked against a zone bounded by Ldir and
 * Rdir. The check either narrows the zone or ends the game, then sets TargetLdir and TargetRdir.
 * Update turns the zone toward those targets, redraws one polygon from the zone and one from the
 * active circle, and switches the tutorial hints.
 */
using UnityEngine;
using System.Collections.Generic;

public class CircleManager : MonoBehaviour {

	/* Singleton Members */
	public static CircleManager Instance;

	/* Public Members */
	public List<AudioClip> ScoreSounds;
	public AudioClip GameOverSound;
	public Color GameOverColor;
	public Color ActiveCircleColor;
	public Color InactiveCircleColor;
	/// <summary>
	/// PreviousCircle stays null until the second NextStepGameplay call. While it is null, Update
	/// hides the max polygon and makes the zone follow the active circle.
	/// </summary>
	public Circle PreviousCircle;
	public Circle CurrentCircle;
	public GameObject CircleToBeCloned;
	public float MedianZ;
	public Transform L, R;
	/// <summary>
	/// Ldir and Rdir are the zone edges, which Update rotates toward the targets. NextStepGameplay
	/// may snap one edge onto a locked circle's position.
	/// </summary>
	public Vector3 Ldir, Rdir, TargetLdir, TargetRdir;

	public Polygon2DTools RealTimePolygon, CurrentMaxPolygon;
	public GameObject WaitTuto, TapTuto;

	public List<Circle> InactiveCircles = new List<Circle> ();
	public Vector3 Center = Vector3.zero;
	public int TutoDisappearAtScore = 5;
	public float ReduceSpeed = 5.0f;

	/// <summary>
	/// This is in degrees per second about z. At 5 and a 0.02 s frame, the zone turns 0.1 degree
	/// per frame.
	/// </summary>
	public float ZoneRotationSpeed = 5.0f;

	private bool rotating;
	
	private float currentPitch = 1.0f;
	public float pitchStep = 0.1f;

	/// <summary>
	/// Each new circle gets StartingRotationSpeed, which then rises by IncrementRotationSpeed every
	/// step and by FirstIncrementRotationSpeed on the first step only. With the defaults the
	/// circles get 20, then 55, then 60.
	/// </summary>
	public float StartingRotationSpeed = 20.0f, FirstIncrementRotationSpeed = 30.0f, IncrementRotationSpeed = 5.0f;
	public float CircleReduction = 0.1f;

	void Awake() {
		Instance = this;
		L = transform.Find ("L Marker");
		R = transform.Find ("R Marker");
	}

	void Start () {
		
		if (PromoManager.Instance != null) {
			PromoManager.Instance.IncrementRetries ();
		}

		// The score changes by -2 here and +1 in each of the two NextStepGameplay calls, a net
		// change of zero. At the second call only one circle is locked, so that call cannot end
		// the game.
		GameManager.Instance.AddScore (-2);
		
		NextStepGameplay ();

		CurrentMaxPolygon.Hide ();

		Rdir = CurrentCircle.R.position;
		Ldir = CurrentCircle.L.position;

		RealTimePolygon.tp2.position = Ldir;
		RealTimePolygon.tp3.position = Rdir;
		RealTimePolygon.UpdateMesh ();

		NextStepGameplay ();
	}


	// Update is called once per frame
	void Update () {
		// The 3.0 threshold is a distance in world units, not an angle. Both edges turn by the
		// same angle, so the zone keeps its width.
		if (Vector3.Distance (Ldir, TargetLdir) > 3.0f) {
			rotating = true;
			Ldir = Quaternion.Euler (0, 0, Time.deltaTime * ZoneRotationSpeed) * Ldir;
			Rdir = Quaternion.Euler (0, 0, Time.deltaTime * ZoneRotationSpeed) * Rdir;
		} else {
			rotating = false;
		}

		CurrentMaxPolygon.tp2.position = Ldir;
		CurrentMaxPolygon.tp3.position = Rdir;
		CurrentMaxPolygon.UpdateMesh ();

		RealTimePolygon.tp2.position = CurrentCircle.L.position;
		RealTimePolygon.tp3.position = CurrentCircle.R.position;
		RealTimePolygon.UpdateMesh ();

		CurrentMaxPolygon.Show ();

		if(PreviousCircle == null){
			CurrentMaxPolygon.Hide ();
			Rdir = CurrentCircle.R.position;
			Ldir = CurrentCircle.L.position;

			RealTimePolygon.tp2.position = Ldir;
			RealTimePolygon.tp3.position = Rdir;
			RealTimePolygon.UpdateMesh ();
		}else{
			#region tuto
			if (GameManager.Instance.CurrentScore < TutoDisappearAtScore) {
				// Ccw
				if(Vector3.Dot (CurrentCircle.Ldir.normalized, Ldir.normalized) >= 0){
					if(Vector3.Cross (CurrentCircle.Ldir.normalized, Ldir.normalized).z > 0){
						
						var vc = CurrentCircle.L.position.normalized - Ldir.normalized;
						var vc2 = CurrentCircle.L.position.normalized - Rdir.normalized;

						// For unit points A and B, dot(P−A, P−B) ≤ 0 holds exactly when P lies in
						// the disc whose diameter is AB. Here that counts as being inside the
						// zone.
						if (Vector3.Dot (vc.normalized, vc2.normalized) <= 0) {
							WaitTuto.SetActive (false);
							if (GameManager.Instance.CurrentScore < TutoDisappearAtScore) {
								TapTuto.SetActive (true);
							}
						}
					}
					if(Vector3.Cross (CurrentCircle.Ldir.normalized, Ldir.normalized).z < 0){
						if(Vector3.Cross (CurrentCircle.Rdir.normalized, Rdir.normalized).z < 0){
							
							var vc = CurrentCircle.R.position.normalized - Ldir.normalized;
							var vc2 = CurrentCircle.R.position.normalized - Rdir.normalized;
							
							if (Vector3.Dot (vc.normalized, vc2.normalized) <= 0) {	
								WaitTuto.SetActive (false);		
								if (GameManager.Instance.CurrentScore < TutoDisappearAtScore && !rotating) {
									TapTuto.SetActive (true);
								}
							}
						}
					}
				}else{
					if(GameManager.Instance.CurrentScore < TutoDisappearAtScore){
						WaitTuto.SetActive (true);
					}
					TapTuto.SetActive (false);
				}				
			}else{
				WaitTuto.SetActive (false);
				TapTuto.SetActive (false);
			}			
			#endregion
		}

	}

	/// <summary>
	/// If both cross products are positive, the L edge moves to the locked circle's L position. If
	/// both are negative, the R edge moves instead. An L edge clockwise with an R edge
	/// counter-clockwise leaves the zone unchanged. Any other case, or a negative dot product, ends
	/// the game once two circles are locked, and returns before scoring.
	/// </summary>
	public void NextStepGameplay(){

		bool isGameOverTest = false;

		if (CurrentCircle != null) {
			InactiveCircles.Add (CurrentCircle);
			CurrentCircle.Lock ();
			CurrentCircle.SetCircleColor (InactiveCircleColor);
			PreviousCircle = CurrentCircle;
		}

		// SPAWN THE NEXT CIRCLE
		CurrentCircle = SpawnCircle ();
		
		// INITIALIZE THE NEW CURRENT CIRCLE
		InitializeCircle (CurrentCircle);

		foreach (Circle c in InactiveCircles) {
			c.ReduceVisiblity ();
		}

		//Intersection test starts
		if (PreviousCircle != null) {
			isGameOverTest = true;

			if (Vector3.Dot (PreviousCircle.Ldir.normalized, Ldir.normalized) >= 0) {
				if(Vector3.Cross (PreviousCircle.Ldir.normalized, Ldir.normalized).z > 0
				   && Vector3.Cross (PreviousCircle.Rdir.normalized, Rdir.normalized).z > 0){
					Ldir = PreviousCircle.L.position;
					isGameOverTest = false;
				} else if(Vector3.Cross (PreviousCircle.Ldir.normalized, Ldir.normalized).z < 0
				          && Vector3.Cross (PreviousCircle.Rdir.normalized, Rdir.normalized).z < 0){
					Rdir = PreviousCircle.R.position;
					isGameOverTest = false;
				} else if(Vector3.Cross (PreviousCircle.Ldir, Ldir).z < 0
				          && Vector3.Cross (PreviousCircle.Rdir, Rdir).z > 0){
					isGameOverTest = false;
				}
			}

			//Game over case
			if (isGameOverTest && InactiveCircles.Count > 1) {
				SoundManager.Instance.Play (GameOverSound);
				Camera.main.backgroundColor = GameOverColor;
				GameManager.Instance.GameOver ();
				return;
			} else { // Not a gameover, shifting circle
				// A turn of 90 to 270 degrees keeps each target at least a quarter turn from the
				// current edge.
				float dir = Random.Range (90f, 270f);
				TargetLdir = Quaternion.Euler (0, 0, dir) * (Ldir);
				TargetRdir = Quaternion.Euler (0, 0, dir) * (Rdir);
			}

			
		} else {
			// This runs on the first call only. The L and R transforms take the opening circle's
			// positions.
			StartingRotationSpeed += FirstIncrementRotationSpeed;

			L.position = CurrentCircle.L.position;
			R.position = CurrentCircle.R.position;
		}

		GameManager.Instance.AddScore (1);

		SoundManager.Instance.Play (ScoreSounds [Random.Range (0, ScoreSounds.Count)]);


		StartingRotationSpeed += IncrementRotationSpeed;
	}

	public Circle SpawnCircle(){
		if (CircleToBeCloned == null) {
			Debug.LogError ("[CircleManager] Circle to be cloned is null. Can't clone.");
			return null;
		}
		
		GameObject tempObj = (GameObject)Instantiate (CircleToBeCloned, transform.position, Quaternion.identity);
		tempObj.transform.parent = transform;
		Circle c = tempObj.GetComponent<Circle> ();
		return c;
	}

	public void InitializeCircle(Circle c){
		c.SetCircleColor (ActiveCircleColor);
		float dir = Random.Range (0f, 360f);
		if (PreviousCircle != null) {
			c.SetRotationZ (PreviousCircle.GetCurrentRotationZ ());
		}
		c.SetSpeed (StartingRotationSpeed);
	}

	public void DestroyCircle(Circle c){
	}
}
