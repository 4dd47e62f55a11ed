/*
 * Puts a given texture on this object's mesh material and switches its renderer on; Awake stores
 * the object in the static Instance.
 */
using UnityEngine;

public class CustomCircle : MonoBehaviour 
{
	public static CustomCircle Instance;
	private Texture currentTexture;
	private MeshRenderer meshRenderer;

	
	private void Awake()
	{
		Instance = this;
		meshRenderer = gameObject.transform.GetComponent<MeshRenderer>();
	}

	public void ApplyCustomCircle(Texture newTexture)
	{
		Debug.Log ("Using Circle item");
		currentTexture = newTexture;

		meshRenderer.material.mainTexture = newTexture;
		meshRenderer.enabled = true;
		
	}

	public void HideCustomBackground()
	{
		
	}


}
