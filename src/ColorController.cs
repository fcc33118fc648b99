/*
 * Writes the color field into the named property of the renderer's shared material every frame, in
 * the editor as well as at runtime.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ColorController : MonoBehaviour 
{
	public Color color = new Color ();
	private int colorPropID;
	public string tintColorName;
	private MeshRenderer meshRenderer;

	public void Awake()
	{
		meshRenderer = GetComponent<MeshRenderer>();
	}
	
	public void OnEnable()
	{
		colorPropID = Shader.PropertyToID (tintColorName);
	}
	
	[ExecuteInEditMode]
	public void Update () {
		// The ID is resolved on enable; a zero ID skips the write.
		if(colorPropID != 0)
		{
			meshRenderer.sharedMaterial.SetColor(colorPropID, color);
		}
	}
}
