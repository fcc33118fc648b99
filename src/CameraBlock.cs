/*
 * Blanks a camera while ViewBlock is visible by cutting its far clip plane to 0.02, just past the
 * 0.01 near plane, over a black background, and restores 1000 otherwise. It follows
 * ViewBlock.Changed only while enabled.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraBlock : MonoBehaviour 
{
	#region fields

	private Camera cachedCamera;

	#endregion

	#region Unity message

	protected void Awake()
	{
		cachedCamera = this.camera;
		cachedCamera.backgroundColor = Color.black;
		cachedCamera.nearClipPlane = 0.01f;
	}

	protected void OnEnable()
	{
		// Applies the current state at once, since the event only reports later changes.
		OnBlockChanged();
		ViewBlock.Changed+=OnBlockChanged;
	}

	protected void OnDisable()
	{
		ViewBlock.Changed-=OnBlockChanged;
	}

	#endregion

	#region private method

	private void OnBlockChanged()
	{
		cachedCamera.farClipPlane = ViewBlock.Visible ? 0.02f : 1000.0f ;
    }

    #endregion
}
