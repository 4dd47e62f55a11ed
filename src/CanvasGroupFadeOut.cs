/*
 * Fades the CanvasGroup on the same object from opaque to transparent over Duration seconds, then
 * deactivates the object and removes this component.
 */
using UnityEngine;

public class CanvasGroupFadeOut : MonoBehaviour {

	private CanvasGroup m_CanvasGroup ;
	private float m_StartingTime , time ;
	public float Duration = 2f ; 

	// Use this for initialization
	void Start () {
	
	m_CanvasGroup = GetComponent<CanvasGroup>() ;

	if ( m_CanvasGroup == null )
	{
	
	Debug.LogError("[CanvasGroupFadeOut] Can't find CanvasGroup component. Aborting fadeout.");
	Destroy(this) ;
	enabled = false ;

	}

	m_StartingTime = Time.time ;

	}
	
	// Update is called once per frame
	void Update () {

	float lerp = ( Time.time - m_StartingTime ) / Duration ;

	m_CanvasGroup.alpha = Mathf.Lerp( 1 , 0 , lerp );

	// With Duration 2 the alpha drops to 0.05 at 1.9 s; the object is switched off at that point,
	// so alpha stays at about 0.05 rather than 0.
	if ( m_CanvasGroup.alpha <= 0.05f )
	{
	gameObject.SetActive(false);
	Destroy( this ) ;
     } 
	}
}
