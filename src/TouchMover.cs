
/*
 * Turns left-side touch drags, or analog stick input, into a ground-following velocity on the
 * Warrior. Touch move measures the offset from the first touch point, shows it on the rocker panel
 * and passes it to SetVelocity. Move rescales stick input into the same pixel units. SetVelocity
 * zeroes speed under any blocking status, applies a 16-pixel dead zone, picks walk or run speed
 * and orients the result along the ground plane under directionProvider. OnEnable and OnDisable
 * register and unregister the screen rect with TouchManager.
 */
using System;
using UnityEngine;

public class TouchMover : TouchRecorder {
	public RectType alignRectType;
	public Transform directionProvider;

	private Warrior warrior;
	private Rect screenRect;
	public static TouchMover Instance;
	private Vector3 forward;
	private Vector3 right;

	public void Awake() {
		// The touch region is computed once here and reused for both registration and
		// unregistration.
		screenRect = ScreenAligner.GetScreeenRect(alignRectType);
	}

	public void Start() {
		Instance = this;
		LeftVirtualTouch.Init();
        warrior = GetComponent<Warrior>();
		warrior.Speed = Vector3.zero;
	}

	public void OnDestroy() {
		Instance = null;
	}

	public void OnEnable() {
		TouchManager.Instance.RegisterIntestRect(screenRect, gameObject, true, true);
	}

	public void OnDisable() {
		// Disabling stops the warrior and drops the rocker so it doesn't keep moving.
		if(warrior) {
			warrior.Speed = Vector3.zero;
		}
		if(RockerPanel.Instance != null) {
			RockerPanel.Instance.Drop();
		}
		if(TouchManager.Instance != null) {
			TouchManager.Instance.UnRegisterIntestRect(screenRect, gameObject);
		}
	}

	protected override void _OnTouchBegin(TouchInfo touchInfo) {
		base._OnTouchBegin(touchInfo);
		LeftVirtualTouch.Press(true, currentTouchPos);
	}
	
	protected override void _OnTouchEnd(TouchInfo touchInfo) {
		warrior.Speed = Vector3.zero;
		RockerPanel.Instance.Drop();
		LeftVirtualTouch.Press(false, currentTouchPos);
	}

	protected override void _OnTouchMove(TouchInfo touchInfo) {
		// The offset is measured from where the touch started, not frame-to-frame, so holding a
		// finger still keeps the same velocity.
		Vector2 deltaMove = currentTouchPos - firstTouchPos;
		RockerPanel.Instance.Drag(deltaMove.x, deltaMove.y);
		SetVelocity(deltaMove);
	}

    public void Move(Vector2 dir)
    {
        // When disabled, input becomes zero, which SetVelocity turns into zero speed through its
        // dead zone.
        if (!enabled)
        {
            dir = Vector2.zero;
        }
        else
        {
            // Stick input is capped at magnitude 1 and mapped to 0..64. For example, a half
            // deflection becomes 32, which clears the 16 dead zone and gives factor 0.5.
            if(dir.magnitude > 1)
            {
                dir.Normalize();
            }
            dir *= 64;
        }
        SetVelocity(dir, true);
    }

	//设置点击后的移动方向，不忽略y方向
	private void SetVelocity(Vector2 deltaMove, bool analog = false) {
        if (Status.Constraint) { warrior.Speed = Vector3.zero; return; } //遥感移动被显式禁止
		if (!Status.HasMove) {
			warrior.Speed = Vector3.zero;
			return;
		}
        if (Status.BombOperating) { warrior.Speed = Vector3.zero; return; }
		if (HideSeek.Locked) {
			warrior.Speed = Vector3.zero;
			return;
		}
		var distance = deltaMove.magnitude;
        // Drags under 16 pixels, or a dead warrior, give zero speed.
        if (!warrior.alive || deltaMove.magnitude < 16) {        // 滑动距离小于16个像素则等待
			warrior.Speed = Vector3.zero;
			return;
		}
		deltaMove = deltaMove.normalized;
        // Analog speed scales linearly up to a distance of 64. Touch drags always use the full
        // factor.
        var factor = analog ? Mathf.Clamp(distance/64, 0, 1) : 1f;
		if (warrior.crouching) {
			deltaMove *= warrior.VelocityCrouchWalk * factor;
		}else if(warrior.weapon != null && warrior.weapon.Prepared) {
			deltaMove *= warrior.VelocityWalk * factor;
		}else if (!analog && distance <= 48) {                        // 滑动距离大于16个像素不足48时行走
			deltaMove *= warrior.VelocityWalk * factor;
		}else {                                                       // 滑动距离大于48时奔跑
			deltaMove *= warrior.VelocityRun * factor;
		}
		forward = directionProvider.forward;
		forward.y = 0;
		right = directionProvider.right;
		right.y = 0;
		
		// Forward is rebuilt as right × ground normal, then right as normal × forward. This keeps
		// both axes in the ground plane, so motion follows slopes.
		forward = Vector3.Cross(right, warrior.lastGroundNormal);
		forward.Normalize();
		right = Vector3.Cross(warrior.lastGroundNormal, forward);
		right.Normalize();

		var velocity = forward * deltaMove.y + right * deltaMove.x;
		// 移动时禁止上跳, 以防疯狂跳上陡坡
		if (velocity.y > 0) {
			velocity.y = 0F;
		}
		warrior.Speed = velocity;
	}
}
