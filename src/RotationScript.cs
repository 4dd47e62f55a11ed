/*
 * Spins this object by rotationSpeed degrees per second about each axis; Time.deltaTime keeps it
 * frame-rate independent, so Y = 90 turns a quarter per second.
 */
using UnityEngine;

public class RotationScript : MonoBehaviour {

	public Vector3 rotationSpeed;
	private float startingRotationSpeed;
	public float maxRotationSpeed;
	public bool speedUp;
	private bool speedDown;
	public float speedVariation = 0.2f;
	private Transform selfTransform;

	// Use this for initialization
	void Start () {
		selfTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {

		selfTransform.Rotate(rotationSpeed.x * Time.deltaTime, rotationSpeed.y * Time.deltaTime, rotationSpeed.z * Time.deltaTime);

	}
}
