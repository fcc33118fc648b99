/*
 * Writes the inspector tile and offset into the shared material on wake and every frame, so the
 * change affects every object using that material.
 */
using UnityEngine;

public class UVScrollController : MonoBehaviour {
	public Vector2 offset;
	public Vector2 tile;
	
	private MeshRenderer meshRenderer;
	public void Awake(){
		meshRenderer = GetComponent<MeshRenderer>();
		Material mat = meshRenderer.sharedMaterial;
		mat.mainTextureScale = tile;
		mat.mainTextureOffset = offset;
	}
	
	public void Update(){
		meshRenderer.sharedMaterial.mainTextureScale = tile;
		meshRenderer.sharedMaterial.mainTextureOffset = offset;
	}
}
