/*
 * Rotates a sprite circle about its Z axis every frame until it is locked or the game is over. It
 * finds its L, R and Center children so that other code can read the directions from Center to L
 * and to R.
 */
using UnityEngine;

public class Circle : MonoBehaviour 
{
	public float RotationSpeed = 1.0f;
	public float OpeningAngle = 45.0f;
	bool m_Locked = false;
	public bool Locked
	{
		get{
			return m_Locked;
		}
	}
	SpriteRenderer spriteRenderer;
	Transform m_L;
	public Transform L
	{
		get{
			return m_L;
		}
	}
	public Vector3 Ldir
	{
		get{
			return L.position - m_Center.position;
		}
	}
	public Vector3 Rdir
	{
		get{
			return R.position - m_Center.position;
		}
	}
	Transform m_R;
	public Transform R
	{
		get{
			return m_R;
		}
	}
	Transform m_Center;

	void Awake()
	{
		spriteRenderer = transform.GetComponent<SpriteRenderer>();
		if (spriteRenderer == null)
		{
			Debug.LogError("[Circle] Error getting SpriteRenderer");
		}

		// Children are looked up by their exact names, and a missing one is only logged, so Ldir
		// and Rdir need all three to exist.
		m_L = transform.Find("L");
		if (m_L == null)
		{
			Debug.LogError("[Circle] Error getting transform");
		}

		m_R = transform.Find("R");
		if (m_R == null)
		{
			Debug.LogError("[Circle] Error getting transform");
		}

		m_Center = transform.Find("Center");
		if (m_Center == null)
		{
			Debug.LogError("[Circle] Error getting transform");
		}
	}

	void Update () 
	{
		// RotationSpeed is in degrees per second because it is scaled by Time.deltaTime; e.g. 90
		// gives a quarter turn each second, and a lower time scale slows it too.
		if (!m_Locked && GameManager.Instance.CurrentGameState != GameManager.GameState.GAMEOVER)
		transform.Rotate(0, 0, RotationSpeed * Time.deltaTime);
	}

	public void Lock()
	{
		// Nothing in this class clears the lock once it is set.
		m_Locked = true;
	}

	public void ReduceVisiblity()
	{
		GetComponent<Rigidbody>().velocity = new Vector3(0,0,CircleManager.Instance.ReduceSpeed);
	}


	
	public void SetCircleColor(Color c)
	{
		// The renderer is fetched again in case the color is set before Awake has run.
		if (spriteRenderer == null){
			spriteRenderer = transform.GetComponent<SpriteRenderer>();
		}
		spriteRenderer.color = c;
	}
	
	public void SetRotationZ(float z)
	{
		// e.g. 370 is stored as 10.
		transform.eulerAngles = new Vector3(0, 0, z % 360);
	}
	
	public void SetSpeed(float s)
	{
		RotationSpeed = s;
	}

	public float GetCurrentRotationZ()
	{
		return transform.eulerAngles.z % 360;
	}
	
	public float GetOpeningAngle()
	{
		return OpeningAngle;
	}
}
