/*
 * Handles right-half touches for aiming and firing, plus gamepad rotation. Touches are assigned to
 * a fire finger and an orientation finger; outside three-finger mode one touch fills both roles.
 * Orientation drags pass through speed-dependent gains and lerp smoothing into Set. Set clamps
 * through RotatorLimit and writes either transObject alone or, under rootRotate, yaw to the
 * warrior root and pitch to transObject. TriggerTask runs every frame while enabled to drive
 * manual or automatic fire. FixedUpdate picks a target for the target panel, and Update turns the
 * view toward DetectAssistor's hit point while focusTime lasts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using client;


public class TouchRotator : TouchRecorder {

    /// <summary>
    /// Sentinel meaning no finger holds the role.
    /// </summary>
    private const int finger_invalid = -9999;
    private int finger_fire = finger_invalid;
    private int finger_orient = finger_invalid;
	/// <summary>
	/// Accumulated euler angles, with x as pitch and y as yaw. Set adds deltas here, and Update and
	/// ResetRotation resync it from transObject.
	/// </summary>
	private Vector3 curentRotation;
	private Warrior warrior;
	public float sensitivity; //镜头转动的灵敏度，已经废弃不用
    public AnimationCurve sensitivityCurve;
	public Transform transObject;
	
	private Transform cachedTrans;
	
	private bool shooting;
	private bool pressing;
	private bool fading;
	public static TouchRotator Instance;
    /// <summary>
    /// Last smoothed per-move deltas. Each new delta is lerped from these, and touch end resets
    /// them to 0.
    /// </summary>
    private float sx;
    private float sy;
    /// <summary>
    /// Smoothing weights for low-speed and high-speed drags, assigned by OnLerpRotChanged.
    /// </summary>
    private float lerpNormal;
    private float lerpSpeedOn;
    private Rect screenRect;
    private Vector2 fireTouchPos = Vector2.zero;
    /// <summary>
    /// Generation counter for FireAutoTask. Incrementing it ends any older task, and setting it to
    /// 0 ends the current one.
    /// </summary>
    private int fireAutoIndex = 0;
    /// <summary>
    /// MaxValue while no touch is down, so the high-speed time window test in _OnTouchMove never
    /// expires on its own.
    /// </summary>
    private float firstTouchTime = float.MaxValue;
    private Transform cameraTrans;
    /// <summary>
    /// Seconds of aim-assist focus left. FixedUpdate sets it to 1 on detection, and Update counts
    /// it down.
    /// </summary>
    private float focusTime;
    private bool isRotating;
    /// <summary>
    /// Layers 0 and 20 block the pulled-back camera in LateUpdate.
    /// </summary>
    protected int BlockMask = (1 << 0) | (1 << 20);

	public void Awake() {
		Instance = this;
		cachedTrans = transform;
        // A zero event mask stops this camera from sending Unity mouse events.
        GetComponent<Camera>().eventMask = 0;
		VirtualPanel.Init();
        
        screenRect = ScreenAligner.GetScreeenRect(RectType.rightHalf);
		warrior = NGUITools.FindInParents<Warrior>(gameObject);

        transObject.gameObject.AddComponent<AJoggle>();

        // Fire position starts at the trigger layout's center until a touch moves it.
        fireTouchPos = LLayout.TriggerRect.center;

        // Unsubscribed in OnDestroy; Start applies the current setting once.
        GameOptions.LerpRotConfigDelegate += OnLerpRotChanged;
	}

    public void Start() {
		ResetRotation();
        OnLerpRotChanged(GameOptions.LerpRotationSwitchOn);
    }

    /// <summary>
    /// On gives 0.5 for both, so each delta moves halfway to the new value. Off gives 1, which
    /// applies low-speed deltas raw, and 0.8 for high speed.
    /// </summary>
    private void OnLerpRotChanged(bool isOn) {
        if (isOn) {
            lerpNormal = .5f;
            lerpSpeedOn = .5f;
        } else {
            lerpNormal = 1f;
            lerpSpeedOn = .8f;
        }
    }

    /// <summary>
    /// Static mode flag: yaw turns the warrior root, detection is switched off, and LateUpdate
    /// pulls the camera back. It is cleared on destroy.
    /// </summary>
    public static bool rootRotate = false;

	public void OnDestroy() {
		Instance = null;
        rootRotate = false;
        GameOptions.LerpRotConfigDelegate -= OnLerpRotChanged;
	}
  
	public void ResetRotation() {
		// Resyncs from the actual local rotation so the next Set continues from the current pose.
		curentRotation = transObject.transform.localRotation.eulerAngles;
        AJoggle.Stop();
	}

    // 摄像机过渡过程中，抬头打枪时确保玩家以主角为参照物
    public void ConvertRotation() {
        // In root mode, yaw moves onto the warrior root and transObject keeps pitch only.
        // Otherwise the stored yaw is reset to 0.
        if (rootRotate) {
            curentRotation.y = Util.NormlizeAnge(warrior.trans.eulerAngles.y);
            warrior.trans.localRotation = Quaternion.Euler(0, curentRotation.y, 0);
            transObject.localRotation = Quaternion.Euler(curentRotation.x, 0, 0);
        }
        else {
            curentRotation.y = 0;
        }
    }

	public void OnEnable() {
        ResetRotation();

        // Layout is applied before subscribing so state is correct even if no layout event
        // arrives.
        OnLayoutFinish();
        LayoutBoard.Finish += OnLayoutFinish;
        SpliterButton.Changed += OnSpliterChanged;
        ClientManager.WeaponChanged += OnWeaponChanged;
        Status.FireAutoChanged += OnFireAutoChanged;
		TouchManager.Instance.RegisterIntestRect(screenRect, gameObject, true, true);
        // Finger roles are cleared because touches from before the disable never reported an end
        // here.
        finger_fire = finger_orient = finger_invalid;
		StartCoroutine(TriggerTask());
        // Auto fire is never started in dark mode or hide-and-seek.
        if (!client.DataPool.IsDarkMode && !client.DataPool.IsHideSeek) {
            OnFireAutoChanged();
        }
	}

    public void OnDisable() {
        shooting = fading = pressing = false; cameraTrans = null; focusTime = 0f;
        // Stops TriggerTask and any FireAutoTask. OnEnable restarts TriggerTask.
        StopAllCoroutines();
        LayoutBoard.Finish -= OnLayoutFinish;
        SpliterButton.Changed -= OnSpliterChanged;
        ClientManager.WeaponChanged -= OnWeaponChanged;
        Status.FireAutoChanged -= OnFireAutoChanged;
        if(TouchManager.Instance != null) {
			TouchManager.Instance.UnRegisterIntestRect(screenRect, gameObject);	
		}
    }

    private void OnLayoutFinish() {
        // Sets the inherited multi_touch to 2 in three-finger mode, otherwise 1.
        multi_touch = GameOptions.IsThreeFinger ? 2 : 1;
        currentTouchPos = fireTouchPos = LLayout.TriggerRect.center;
    }
    private void OnSpliterChanged(LTitle title) {
        // Only trigger layout changes reset the fire position.
        if (title != LTitle.Trigger) return;
        OnLayoutFinish();
    }

    private void OnWeaponChanged(int weaponid) {
        // A weapon switch cancels any remaining aim-assist focus.
        focusTime = 0;
    }

    public void FixedUpdate() {
        if (DataPool.IsDarkMode) { return; }
        if (DataPool.IsHideSeek) { return; }

        Warrior target = null;
        if (DetectAssistor.Allowable)
        {
            // && binds tighter than ||, so detection runs when detecting with auto aim on, or
            // while focus time remains.
            if (isDetecting && DataPool.AutoAiming || focusTime > 0)
            {
                target = DetectAssistor.Detecting();
                if (DetectAssistor.Detected) { focusTime = 1f; }
                // The panel shows only visible targets that the player does not own. Anything else
                // hides it.
                if (target != null && !target.Invisible && !UserManager.isOwner(target.roleid))
                {
                    TargetPanel.ShowByRoleId(target.roleid);
                    if (AGreenGuider.GuideAimPursue) {
                        AGreenGuider.TaskComplete();
                    }
                }
                else if (TargetPanel.Instance != null)
                {
                    TargetPanel.Instance.Hide();
                }
            }   
        }

        // With no assisted target, a center-screen raycast decides the panel instead.
        if (target == null)
        {
            AimAt();
        }

        // Focus ends immediately once assistance is no longer allowed.
        if(focusTime > 0 && !DetectAssistor.Allowable) { focusTime = 0; }
    }

    private void OnFireAutoChanged() {
        if (Status.FireAuto) { StartCoroutine(FireAutoTask()); }
        else { fireAutoIndex = 0; }
    }

    private IEnumerator FireAutoTask() {
        // Captures this task's generation. For example, after two enables the index is 2, and an
        // older task holding 1 exits on its next check.
        int tmpIndex = ++fireAutoIndex;
        while (tmpIndex == fireAutoIndex) {
            DetectAssistor.Aiming();
            yield return new WaitForSeconds(.03f);
        }
    }

    /// <summary>
    /// Casts 100 units from screen center over layers 0, 16 and 20, so hits on 0 or 20 block
    /// targets behind them. A target is shown only when the hit is on layer 16 and its root Warrior
    /// is alive, visible and not owned. Every failing case falls through to hiding the panel.
    /// </summary>
    private void AimAt() {
        if (enabled && warrior != null && warrior.alive && Camera.main != null) {
            RaycastHit hitInfo;
            Ray ray = Consts.ScreenCenterRay;
            if (Physics.Raycast(ray, out hitInfo, 100, (1 << 0) | (1 << 16) | (1 << 20))) {
                if(hitInfo.collider.gameObject.layer == 16){
                    GameObject root = NGUITools.GetRoot(hitInfo.collider.gameObject);
                    Warrior roleProperty = root.GetComponent<Warrior>();
                    if (roleProperty != null && roleProperty.alive && !roleProperty.Invisible && !UserManager.isOwner(roleProperty.roleid))
                    {
                        // In captain mode, only warriors on the hero's side are shown. With no
                        // room info or another mode, any qualifying warrior is shown.
                        if (CurrentRoom.instance.roomInfo == null || CurrentRoom.instance.roomInfo.gamemode != (int)EntityRoom.gamePlayMode.ECAPTAIN || roleProperty.side == client.DataPool.HeroSide)
                        {
                            TargetPanel.ShowByRoleId(roleProperty.roleid);
                            return;
                        }
                    }
                }
            }
        }

        if (TargetPanel.Instance != null) {
            TargetPanel.Instance.Hide();
        }
    }

	public void Update() {
        // Manual rotation and assist turning both pause while DetectAssistor reports Aimed.
        if (DetectAssistor.Aimed) {
            return;
        }
        
        if (DataPool.IsHideSeek) { return; }

		if (focusTime > 0) { focusTime -= Time.deltaTime; }
        if (DetectAssistor.Allowable) {
            // Same precedence as in FixedUpdate: (detecting and detected) or focus remaining.
            if(isDetecting && DetectAssistor.Detected || focusTime > 0) {
                // The camera transform is cached lazily, and OnDisable clears it.
                if (cameraTrans == null) { cameraTrans = Camera.main.transform; }
                Vector3 dir = DetectAssistor.HitPoint - cameraTrans.position;
                Quaternion targetQ = Quaternion.LookRotation(dir);
                float fAngle = Quaternion.Angle(transObject.localRotation, targetQ);
                // Nearly aligned views stop here, which also avoids dividing by a tiny angle
                // below.
                if (fAngle < 0.01f) { return; }
                float fFactor = DetectAssistor.FocusSpeed(dir.magnitude);
                // Dividing by the angle makes the step roughly FocusSpeed degrees per second. For
                // example, angle 10, speed 30 and dt 0.02 give t 0.06, about 0.6 degrees this
                // frame.
                transObject.localRotation = Quaternion.Lerp(transObject.localRotation, targetQ, fFactor * Time.deltaTime / fAngle);
                // Resync so later touch rotation continues from the assisted pose.
                curentRotation = transObject.localRotation.eulerAngles;
            }
        }

    }

    protected void LateUpdate() {
        if (rootRotate) {
            RaycastHit hit;
            // Casts backward from transObject up to CameraDis plus 0.1. On a hit, the camera sits
            // 0.1 in front of it. For example, a hit at 2 places it 1.9 back; with no hit it sits
            // at the full CameraDis.
            if (Physics.Raycast(transObject.position, -cachedTrans.forward, out hit, HideSeek.CameraDis + 0.1f, BlockMask)) {
                cachedTrans.localPosition = Vector3.back * (hit.distance - 0.1f);
            }
            else {
                cachedTrans.localPosition = Vector3.back * HideSeek.CameraDis;
            }
        }
    }

    protected bool isDetecting {
        get {
            // Detection is off in root mode. Otherwise it is active while the gamepad is rotating
            // or an orientation finger is down.
            return !rootRotate && (isRotating || finger_orient != finger_invalid);
        }
    }

    private bool is_fire_touching { get { return finger_fire != finger_invalid; } }

    private AWeapon weapon { get { return warrior.weapon; } }

    public void Rotate(Vector2 dir) {
        float sqrMgnitude = dir.sqrMagnitude;
        // Magnitude is capped at 1. The gain is squared magnitude squared, so a half deflection
        // gives 0.25² = 0.0625 of full speed.
        if (sqrMgnitude > 1) { sqrMgnitude = 1; dir.Normalize(); }
        isRotating = (sqrMgnitude > 0);
        dir *= (sqrMgnitude * sqrMgnitude) * GlobalConfigs.RotateGamePad * Time.deltaTime;
        // Stick y drives pitch and x drives yaw.
        Set(dir.y, dir.x);
    }

	protected override void _OnTouchBegin(TouchInfo touchInfo) {
		base._OnTouchBegin(touchInfo);

        firstTouchTime = Time.time;

        bool is_free = true;

        // In three-finger mode, a touch inside the trigger region takes the free fire role and
        // skips the virtual panel. Any other touch takes the free orientation role.
        if (GameOptions.IsThreeFinger) {
            bool isInFireRect = InRect(touchInfo.touchPoint, TriggerPanel.Region);
            if(isInFireRect){
                if (finger_fire == finger_invalid) {
                    finger_fire = touchInfo.fingerId;
                    is_free = false;
                    fireTouchPos = touchInfo.touchPoint;
                }
            }
            else {
                if (finger_orient == finger_invalid) {
                    finger_orient = touchInfo.fingerId;
                }
            }
        }
        else {
            // In single-finger mode one touch both aims and fires, starting at its own position.
            fireTouchPos = currentTouchPos = touchInfo.touchPoint;
            finger_fire = finger_orient = touchInfo.fingerId;
        }

        if (is_free) {
            VirtualPanel.Press(true, touchInfo.touchPoint);
        }
    }

    protected override void _OnTouchEnd(TouchInfo touchInfo) {
        base._OnTouchEnd(touchInfo);

		firstTouchTime = float.MaxValue;
        
        VirtualPanel.Press(false, currentTouchPos);
        if (finger_fire == touchInfo.fingerId) {
            finger_fire = finger_invalid;
            // A fixed trigger snaps back to its layout rect when the fire finger lifts.
            if (!GameOptions.IsMovable)
            {
                TriggerPanel.Region = LLayout.TriggerRect;
            }
        }

        if (finger_orient == touchInfo.fingerId) {
            finger_orient = finger_invalid;
        }

        sx = sy = 0;
	}  

	protected override void _OnTouchMove(TouchInfo touchInfo) {
        // The fire finger only updates the fire position. Rotation comes solely from the
        // orientation finger.
        if (touchInfo.fingerId == finger_fire) {
            fireTouchPos = touchInfo.touchPoint;
        }

        if (touchInfo.fingerId != finger_orient) {
            return;
        }

        float deltaTime = Time.deltaTime;
        float deltaDpi = deltaTime * Util.Dpi;

        // Horizontal speed is the pixel delta divided by Util.Dpi and by frame time.
        float speedx = Mathf.Abs(touchInfo.deltaMove.x / deltaDpi);
        bool useLowSpeed =
            speedx < GlobalConfigs.RotateThreshold || Time.time > firstTouchTime + GlobalConfigs.RotateHighTime;
        float deltaX, deltaY;

        if (useLowSpeed) {
            // Gain is the base speed plus the per-axis speed times the ratio, applied to the delta
            // divided by Util.Dpi.
            deltaX = (GlobalConfigs.RotateLowSpeed + GlobalConfigs.RotateSpeedX * GlobalConfigs.RotateLowRatio) * touchInfo.deltaMove.x / Util.Dpi;
            deltaY = (GlobalConfigs.RotateLowSpeed + GlobalConfigs.RotateSpeedY * GlobalConfigs.RotateLowRatio) * touchInfo.deltaMove.y / Util.Dpi;
            // Smoothed values are kept for the next move. For example, weight 0.5, previous sx 2
            // and new deltaX 4 give 3.
            Set(sy = Mathf.Lerp(sy, deltaY, lerpNormal), sx = Mathf.Lerp(sx, deltaX, lerpNormal));
            return;
        }

        deltaX = (GlobalConfigs.RotateHighSpeed + GlobalConfigs.RotateSpeedX * GlobalConfigs.RotateHighRatio) * touchInfo.deltaMove.x / Util.Dpi;
        deltaY = (GlobalConfigs.RotateHighSpeed + GlobalConfigs.RotateSpeedY * GlobalConfigs.RotateHighRatio) * touchInfo.deltaMove.y / Util.Dpi;

        Set(sy = Mathf.Lerp(sy, deltaY, lerpSpeedOn), sx = Mathf.Lerp(sx, deltaX, lerpSpeedOn));
    }

    private void Set(float pitch, float yaw) {
		// Deltas are divided by weapon zoom, so a zoom of 4 turns at a quarter of the rate.
		if (warrior.weapon != null) { pitch /= warrior.weapon.Zoom; yaw /= warrior.weapon.Zoom; }
		// Both angles go through Util.NormlizeAnge before the signed RotatorLimit bounds are
		// applied.
		curentRotation.x = Util.NormlizeAnge(curentRotation.x);
		curentRotation.y = Util.NormlizeAnge(curentRotation.y);

		// Pitch is subtracted, so a positive y delta lowers the x angle.
		curentRotation.x = RotatorLimit.ClampPitch(curentRotation.x - pitch);
		curentRotation.y = RotatorLimit.ClampYaw(curentRotation.y + yaw);

        if (rootRotate) {
            warrior.trans.localRotation = Quaternion.Euler(0, curentRotation.y, 0);
            transObject.localRotation = Quaternion.Euler(curentRotation.x, 0, 0);
        }
        else {
		    transObject.localRotation = Quaternion.Euler(curentRotation);
        }
	}
	
	private IEnumerator TriggerTask() {
		pressing = true;
		fading = shooting = false;
        bool draging = false;
		float factor = 1f;
        Status.FireTime = 0;
		// Runs once per frame until disabled, in either the auto-fire branch or the manual touch
		// branch.
		while (enabled) {
            if (Status.FireAuto && weapon != null && weapon.RangeFireAuto > 0f) {
                // While a target is attackable, FireTime is held at 1. An attack spends it, so
                // firing stops the frame after the target is lost.
                if (DetectAssistor.Assailable) { draging = shooting = true; Status.FireTime = 1; }
                else if (Status.FireTime > 0) { draging = shooting = true; }
                else {
                    if (shooting || draging) {
                        // Keep-type weapons are recovered when auto fire stops.
                        if (weapon.shootType == WeaponShootType.Keep) { weapon.Recover(); }
                    }
                    Status.FireTime = 0;
                    draging = shooting = false;
                }
                if (shooting && Status.HasFire && weapon.IsIdle()) {
                    weapon.Attack(null); --Status.FireTime;
                }
            }
            else {
                // The region factor eases back toward 1 at a rate of 6 per second.
                factor = Mathf.Lerp(factor, 1, Time.deltaTime * 6);
                if (!is_fire_touching) {
                    // The first frame after release marks fading, shrinks the factor, and fires a
                    // weapon still preparing. Keep weapons are then recovered.
                    if (pressing) {
                        pressing = false;
                        fading = true;
                        // A press right after release must land within 70% of the region. For
                        // example, a 200-wide region accepts points within 70 px of center, and
                        // one 0.016 s frame later the factor is about 0.729.
                        factor = 0.7f;
                        if (weapon != null && Status.HasFire)
                        {
                            if (shooting || draging)
                            {
                                if (weapon.HasPrepare && weapon.Praparing)
                                { weapon.Attack(null); }
                            }
                            if (shooting || draging)
                            {
                                if (weapon.shootType == WeaponShootType.Keep)
                                { weapon.Recover(); }
                            }
                        }
                    }
                    else { shooting = false; }
                    draging = false;
                }
                else {
                    // Whether this press shoots is decided once, on its first frame, from the fire
                    // position.
                    if (!draging) { draging = true; shooting = InRect(fireTouchPos, TriggerPanel.Region, factor); }
                    if (shooting && weapon != null && Status.HasFire) {
                        if (weapon.HasPrepare) {
                            // Preparing weapons start only on the first frame of a new press.
                            // Other weapons attack on every idle frame while held.
                            if (fading && !weapon.Praparing && weapon.IsIdle()) { weapon.Prepare(true); }
                        } else if (weapon.IsIdle()) { weapon.Attack(null); }
                        
                    }
                    fading = false;
                    pressing = true;

                    // The trigger region follows the finger while shooting, or always when the
                    // trigger is movable.
                    if (shooting || GameOptions.IsMovable) { TriggerPanel.Region.center = fireTouchPos; }
                }
            }

            if (GameOptions.IsMovable && TriggerPanel.Instance != null) {
                TriggerPanel.Instance.Draw(1f, fireTouchPos.x, fireTouchPos.y, shooting);
            }

            // Yielding 0 resumes next frame.
            yield return 0;
		}
	}

    private static bool InRect(Vector2 point, Rect rect, float factor = 1f) {
        // Strict half-size test around the center, scaled by factor. For example, a 100×60 rect at
        // the origin contains (49, 29) but not (50, 0).
        return Mathf.Abs(rect.center.x - point.x) < rect.width * factor * 0.5f
            && Mathf.Abs(rect.center.y - point.y) < rect.height * factor * 0.5f
            ;
    }
}
