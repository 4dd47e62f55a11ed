/*
 * Fades the CanvasGroup on the same object from transparent to opaque over Duration seconds, then
 * removes this component.
 */
using UnityEngine;

public class CanvasGroupFadeIn : MonoBehaviour {

	private CanvasGroup m_CanvasGroup ;
	private float m_StartingTime , time ;
	public float Duration = 2f ; 

	// Use this for initialization
	void Start () {

	m_CanvasGroup = GetComponent<CanvasGroup>() ;

	if ( m_CanvasGroup == null )
	{

	Debug.LogError("[CanvasGroupFadeIn] Can't find CanvasGroup component. Aborting fadein.");
	Destroy(this) ;
	enabled = false ;

	}

	m_StartingTime = Time.time ;
	gameObject.SetActive( true );
	
	}
	
	// Update is called once per frame
	void Update () {

	// Elapsed fraction of Duration: with Duration 2, one second in gives 0.5 and alpha 0.5; alpha
	// reaches 0.95 at 1.9 s and the component destroys itself, leaving alpha there.
	float lerp = ( Time.time - m_StartingTime ) / Duration ;

	m_CanvasGroup.alpha = Mathf.Lerp( 0 , 1 , lerp );

	if ( m_CanvasGroup.alpha >= 0.95f )
		Destroy( this ) ;

	}
}
