using UnityEngine;

/// <summary>
/// This script will create a pseudo-viewport that fills up the entire screen.
/// Just add it to your main UI panel that holds your scripts runs the rest of the UI.
/// You can then enclose parts of your UI within regions defined by transforms
/// with this script attached to it. Anything that goes outside will not show.
/// This is useful for "grid" UIs that show multiple rows and columns that you can
/// drag in any direction.
/// </summary>

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;			// 我们关注的UI摄像机
	public Transform topLeft;			// Viewport左上角的位置物体
	public Transform bottomRight;       // Viewport右下角的位置物体
	public float fullSize = 1f;			// UI全屏显示时，Viewport摄像头的正交大小
	
	private Camera mCam;
	
	/// <summary>
	/// Runs once. A sourceCamera set in the inspector is kept, and only a null one falls back to
	/// Camera.main.
	/// </summary>
	void Start ()
	{
		// camera is this object's own Camera, which RequireComponent guarantees exists.
		mCam = camera;
		
		if (sourceCamera == null)
		{
			sourceCamera = Camera.main;
		}
	}
	
	/// <summary>
	/// Runs after every Update, and in the editor too, so markers moved this frame are used.
	/// Nothing changes while either marker is unset.
	/// </summary>
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			// Screen y grows upward, so br.y is the lower edge. Example: tl (100,500) and br
			// (300,200) on 800x600 give rect (0.125, 0.333, 0.25, 0.5) and size fullSize*0.5.
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// 得到viewport摄像机的大小和位置
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			// 根据预定义的全屏大小，确定UI摄像机正交模式的正交大小
			float size = fullSize * rect.height;

			// Assigned only on change, so the camera is not touched every frame.
			if (rect != mCam.rect)
			{
				mCam.rect = rect;
			}
			if (mCam.orthographicSize != size)
			{
				mCam.orthographicSize = size;
			}
		}
	}
}
