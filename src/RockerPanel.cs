/*
 * Draws an on-screen joystick. Drag moves the knob to a clamped offset and points a trail along
 * long drags. Drop re-lays out the "Rocker" child through LLayout and recentres the knob. Show
 * calls Drop before activating.
 */
using System;
using UnityEngine;

[Serializable]
public class RockerPanel : MonoBehaviour
{
	public static RockerPanel Instance
	{
		get;
		private set;
	}

	public UISprite dock;
	public UISprite drag;
	public GameObject trail;

	Transform trailCachedTrans;
	Transform panel;
	Vector3 dragPos = Vector3.zero;
	Vector3 dragAngle = Vector3.zero;

	public void Awake()
	{
		Instance = this;
		// Looks up the "Rocker" child that Drop passes to LLayout.
		panel = transform.FindChild("Rocker");
		trailCachedTrans = trail.transform;
	}

	public void OnDestroy()
	{
		Instance = null;
	}

	public void Start()
	{
		Hide();
	}

    public void Show()
    {
    	Drop();
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

	/// <summary>
	/// Example: (60,80) has length 100, which is over 64, so it is scaled to (38.4,51.2).
	/// </summary>
	public void Drag(float x, float y)
	{
        const float Limit = 64F;
		
        // x,y最大不超过64
        float length = Mathf.Sqrt(x * x + y * y);
        if (length > Limit)
        {
            x *= Limit / length;
            y *= Limit / length;
        }

		dragPos.x = x;
		dragPos.y = y;
		drag.transform.localPosition = dragPos;
		// The trail appears from length 48 up. It is rotated by atan2 minus 90°, so a drag
		// straight up (0,64) gives 0°.
		if (length >= 48F)
		{
			trail.SetActive(true);
			dragAngle.z = Mathf.Atan2(y, x) * Mathf.Rad2Deg - 90;
			trailCachedTrans.localEulerAngles = dragAngle;
		}
		else
		{
			trail.SetActive(false);
		}
	}

	public void Drop()
	{
		NGUITools.SetActive(drag.gameObject, true);
		NGUITools.SetActive(trail, false);
		LLayout.Layout(panel, LTitle.Rocker);
		drag.cachedTransform.localPosition = dragPos = Vector3.zero;
		trailCachedTrans.localEulerAngles = dragAngle = Vector3.zero;
	}
}
