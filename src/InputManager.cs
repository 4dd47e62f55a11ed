/*
 * Turns clicks into game actions by raycasting from the main camera. In the tutorial a press only
 * advances the tutorial. Otherwise, with the HUD up, a press calls Action on an Interactable that
 * is hit, or moves the pet to the hit point on a Floor-tagged collider. Each later held frame
 * calls Action on a ContinuousInteractable that is hit.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;

public class InputManager : MonoBehaviour
{
	private Camera m_MainCamera;

	private Ray ray;
	private RaycastHit hit;
	private bool touched;

	void Start(){
		m_MainCamera = Camera.main;	
	}

	void Update()
	{
		if (TutorialManager.Instance.InTutorial) {
			if(Input.GetMouseButtonDown(0)){
				TutorialManager.Instance.NextStep();
			}
			return;
		}

		if(Input.GetMouseButtonDown(0) && UIGameplayController.Instance.OnHUD)
		{
			ray = m_MainCamera.ScreenPointToRay (Input.mousePosition);
			touched = Physics.Raycast (ray, out hit);
			if (touched) {
				Interactable interac = hit.collider.GetComponent<Interactable> ();
				if (interac != null) {
					if(UIGameplayController.Instance.OnHUD){
						interac.Action ();
					}
				} else {
					if(hit.collider.CompareTag("Floor")){
						Vector3 point = hit.point;
						PetManager.Instance.MovePet(point);
					}
				}
			}
		} else if(Input.GetMouseButton(0) && UIGameplayController.Instance.OnHUD) {
			ray = m_MainCamera.ScreenPointToRay (Input.mousePosition);
			touched = Physics.Raycast (ray, out hit);
			if (touched) {
				ContinuousInteractable interac = hit.collider.GetComponent<ContinuousInteractable> ();
				if (interac != null && UIGameplayController.Instance.OnHUD) {					
					interac.Action ();
				}
			}
		}
	}

	public void OnDrag(BaseEventData data){
	}

}
