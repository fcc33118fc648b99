/*
 * Sways its transform in a figure-eight: local x follows sin(t) and y follows sin(2t) at three
 * quarters of the size, and z is left as it is. The amplitude and speed come from the parent
 * Warrior's movement and pose and are recalculated on each change event. In Start the component
 * disables itself unless a parent Warrior is found and its isUserDeed is true.
 */
using UnityEngine;
using EAction = com.syvanex.data.EAction;
using client;

public class WalkSway : MonoBehaviour
{
    private const float WaveScale = 0.04f;
    private const float idle      = 0.1f;
    private const float walk      = 0.25f;
    private const float run       = 1.0f;
	private float _time = 0f;
	private float _waveRatio = 0.05f;
	private float _speedRatio = 1f;
	private Transform cachedTrans;
    public float lerpScale = 0.5f;
    private Warrior warrior;


    public void Update()
    {
		// For example, running while standing gives a waveRatio of 1.0, so x swings ±0.04 and y
		// ±0.03 while the phase advances 5.5 times faster than real time. The position eases
		// toward the target by deltaTime × lerpScale each frame.
		this._time += Time.deltaTime * _speedRatio;
		float offsetX = this._waveRatio * WaveScale * Mathf.Sin(this._time);
		float offsetY = this._waveRatio * WaveScale * Mathf.Sin(this._time * 2) * 0.75f;
        this.cachedTrans.localPosition = Vector3.Lerp(
            this.cachedTrans.localPosition,
            new Vector3(offsetX, offsetY, this.cachedTrans.localPosition.z), Time.deltaTime * this.lerpScale);
    }

    public void Awake()
    {
        this.cachedTrans = this.transform;
        // Assigning here overrides any lerpScale value set in the inspector, always leaving it at
        // 0.5.
        this.lerpScale = 0.5f;
        this.enabled = true;
    }

    public void Start()
    {
        this.warrior = NGUITools.FindInParents<Warrior>(gameObject);
		if (this.warrior != null && !this.warrior.isUserDeed)
		{
			this.warrior = null;
		}
		if (this.warrior != null)
		{
		    this.warrior.MoveChangeEvent += this.OnMoveStateChanged;
			this.warrior.PoseChangeEvent += this.OnPoseStateChanged;
			this.CalcRatio();	
		}
		else
		{
			this.enabled = false;
		}
	}

    public void OnDestroy()
    {
		// This removes the same two handlers that Start added, and only when a warrior was kept.
		if (this.warrior != null)
		{
			this.warrior.MoveChangeEvent -= this.OnMoveStateChanged;
			this.warrior.PoseChangeEvent -= this.OnPoseStateChanged;
		}
    }
	
    public void OnEnable()
    {
		if (this.enabled)
		{
			this.CalcRatio();
		}
    }

	private void OnMoveStateChanged(EAction action)
	{
		this.CalcRatio();
	}
	
	private void OnPoseStateChanged(EPose pose)
    {
        this.CalcRatio();
    }


    private void CalcRatio()
    {
		// With no warrior, or a dead one, the idle amplitude and normal speed are used.
		if (this.warrior == null || !this.warrior.alive)
		{
			this._waveRatio = idle;
            this._speedRatio = 1f;
			return;
		}
		
		this._waveRatio = idle;
        this._speedRatio = 1f;
		// The action sets the base amplitude and speed, and any action not listed keeps the idle
		// values. The pose then scales only the amplitude: walking while crouched gives 0.25 × 0.5
		// = 0.125 at speed 2.
		switch (this.warrior.action)
		{
		    case EAction.Run:
				this._waveRatio = run;
				this._speedRatio = 5.5f;
				break;
			case EAction.Walk:
				this._waveRatio = walk;
				this._speedRatio = 2f;
				break;
			case EAction.Idle:
				this._waveRatio = idle;
				this._speedRatio = 1f;
				break;
		}
		
		switch (this.warrior.pose)
		{
            case EPose.Jump:
			{
				this._waveRatio *= 1.5f;
			}
				break;
			case EPose.Stand:
			{
				this._waveRatio *= 1.0f;
			}
				break;
			case EPose.Crouch:
			{
				this._waveRatio *= 0.5f;
			}
				break;
		}
    }
}
