/*
 * Keeps this object at the distance it had from GameObjectToFollow at Start, along only the axes
 * whose Follow flags are set.
 */
using UnityEngine;
using UnityEngine.UI;

public class FollowGameObject : MonoBehaviour {

	public GameObject GameObjectToFollow ;

	public bool FollowX ;
	public bool FollowY ;
	public bool FollowZ ;

	private Vector3	Offset ;
	private Transform TransformToFollow ;

  	private Transform	m_SelfTransform ;
	private Vector3		newPos ;


	// Use this for initialization
	void Awake () {

       m_SelfTransform = transform ;

	}

  	void Start()
	{
		if ( GameObjectToFollow != null )
		{

		// Offset is target minus self: target x 5 and self x 2 give 3, so when the target moves to
		// 8 Follow puts this object at 5.
		Offset = GameObjectToFollow.transform.position - transform.position ;
		TransformToFollow = GameObjectToFollow.transform ;
		
		}else
		{
		// Without a target there is no offset to keep, so the component removes itself.
		Debug.LogError("[FollowGameObject] No GameObject set to follow. Detroying this script.");
		Destroy(this);
		enabled = false;
		}

	
   	}
	
	// Update is called once per frame
	void Update () {

	 Follow() ;

	}

	void Follow() {

	// Starts from the current position so axes that are not followed keep their value.
	newPos = m_SelfTransform.position ;

	if ( FollowX )
		newPos.x = TransformToFollow.position.x - Offset.x ; 
	if ( FollowY )
		newPos.y = TransformToFollow.position.y - Offset.y ; 
	if ( FollowZ )
		newPos.z = TransformToFollow.position.z - Offset.z ; 
		
		m_SelfTransform.position = newPos ;


	}
}
