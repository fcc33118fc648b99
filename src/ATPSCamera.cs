/*
 * Third-person camera driven by touch. Start registers the whole screen with TouchManager, and
 * Awake gives the camera an event mask of 0. Each time it is enabled, occlusion culling is turned
 * off and offset is reset to point behind the target. Any trigger contact shortens offset to one
 * tenth of that length.
 */
using UnityEngine;

public class ATPSCamera : TouchRecorder
{
	public Transform target;

	private bool Forward;
	private bool Back;
	private bool Left;
	private bool Right;

	private Transform cachedTrans;
	private Camera cacheCamera;
	private Transform cameraTrans;
	
	private Vector3 offset = -Vector3.forward;

	public void Awake()
	{
		cachedTrans = transform;
		cacheCamera = camera;
		cacheCamera.eventMask = 0;
		cameraTrans = cacheCamera.transform;
	}

	public void Start()
	{
		TouchManager.Instance.RegisterIntestRect(ScreenAligner.GetScreeenRect(RectType.wholeScreen), gameObject, true, true);
	}

	public void OnEnable()
	{
		offset = -target.forward;
		cacheCamera.useOcclusionCulling = false;
	}

	public void OnTriggerEnter(Collider c)
	{
		offset = -target.forward * 0.1f;
	}

	protected override void _OnTouchMove(TouchInfo touchInfo)
	{
		// Each axis is the move delta times 100 times its absolute rate over deltaTime · Dpi,
		// divided again by Dpi.
		Vector2 offset = touchInfo.deltaMove;
		float dt = Time.deltaTime * Util.Dpi;
		float x = (100.0f * Mathf.Abs(offset.x / dt)) / Util.Dpi * touchInfo.deltaMove.x;
		float y = (100.0f * Mathf.Abs(offset.y / dt)) / Util.Dpi * touchInfo.deltaMove.y;
	}
}
