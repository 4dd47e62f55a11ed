/*
 * Shows a given texture on this object's mesh as a tiled, unlit background and hides it by
 * disabling the renderer; each Awake makes itself the static Instance.
 */
using UnityEngine;

public class CustomBackground : MonoBehaviour 
{
	public static CustomBackground Instance;
	Texture currentTexture;
	private MeshRenderer meshRenderer;
	
	private void Awake()
	{
		Instance = this;
		meshRenderer = gameObject.transform.GetComponent<MeshRenderer>();
	}
	
	private void Start()
	{
				
	}
	
	public void ApplyCustomBackground(Texture newTexture)
	{
		Debug.Log ("Using Background item");
		currentTexture = newTexture;

		meshRenderer.material.mainTexture = newTexture;
		meshRenderer.material.shader = Shader.Find("Mobile/Unlit (Supports Lightmap)");
		// Repeats the texture ten times along each UV axis of the mesh.
		meshRenderer.material.mainTextureScale = new Vector2(10,10);
		meshRenderer.enabled = true;

	}

	public void HideCustomBackground()
	{
		meshRenderer.enabled = false;
	}
	
	
}
