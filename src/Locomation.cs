/*
 * Drives a character's locomotion animation from how its transform actually moves, and swaps clip
 * sets when the weapon changes. Awake builds a table of per-weapon clip arrays indexed by
 * WeaponType and creates one walk/run state and one crouch state. Setting Weapon rebuilds
 * curAnimCache from that table and picks the active state. Setting isCrouch also picks the active
 * state. Each FixedUpdate turns the position and rotation change since the last step into smoothed
 * forward and sideways speeds and passes them to the active state's Update. Nothing animates until
 * a weapon other than None has been set.
 */
using UnityEngine;

using System.Collections.Generic;

using System;

public class Locomation : MonoBehaviour
{
    /// <summary>
    /// Read by WalkRunState: Four blends front, back, left and right clips by the dominant axis,
    /// while Two uses only front and back clips, driven by the larger speed component.
    /// </summary>
    public enum Direction
    {

        Four,


        Two
    }

    /// <summary>
    /// Each value except None is used as an index into the anims table built in Awake; None (-1)
    /// falls outside it and means no clip set.
    /// </summary>
    public enum WeaponType
    {

        None = -1,

        ShotGun,

        LongGun,


        Knife,


        Grenade,


        C4,


        Machine,


        Snipe,


        Axe,


        MG,
        BioHand,
        DLK,
        DS,
        BOW,
        CLAW
    }

    /// <summary>
    /// Read by WalkRunState.Normlize: Walk forces the walk clips to full weight, Run forces the run
    /// clips, and WalkAndRun blends the two using the speed curves.
    /// </summary>
    public enum MoveType
    {

        Walk,


        Run,


        WalkAndRun
    }
    /// <summary>
    /// Optional clip played looped on layer 4, mixed only onto decorateRoot's subtree, with its
    /// playback speed tied to movement in FixedUpdate.
    /// </summary>
    public AnimationClip decorateClip;

    AnimationState decorateAnim;

    public Transform decorateRoot;

    public MoveType moveType = MoveType.WalkAndRun;

    public AnimationCurve runSpeedCurve;

    public AnimationCurve walkCurve;

    public AnimationCurve crouchWalkCurve;

    public Direction dir;

    /// <summary>
    /// Passed into the clip-name formatting in WalkRunState.Initialize.
    /// </summary>
    public int move_state = 0;

    MoveState crouchState;

    MoveState walkRunState;

    Vector3 prevPos;

    Quaternion prevRot;

    Transform cachedTrans;

    /// <summary>
    /// speedF and speedH are the smoothed local forward and sideways speeds handed to the active
    /// state each step.
    /// </summary>
    float speedF;

    float speedH;

    bool _isCrouch = false;

    MoveState curState = null;

    private WeaponType _weaponType = WeaponType.None;

    private AnimationAct _animationAct;

    public AnimationAct AnimAct
    {
        get
        {
            if (this._animationAct == null)
            {
                this._animationAct = base.GetComponent<AnimationAct>();
            }
            return this._animationAct;
        }
    }
    /// <summary>
    /// The setter ignores None, so once a weapon is set this property cannot clear it.
    /// PrepareAnimations runs before the field is overwritten because it needs the old value to
    /// find which clips to remove.
    /// </summary>
    public WeaponType Weapon
    {
        get
        {
            return this._weaponType;
        }
        set
        {
            if (value == WeaponType.None)
            {
                return;
            }
            if (this._weaponType != value)
            {
                this.PrepareAnimations(this._weaponType, value);

                this._weaponType = value;

                this.SwitchMoveState();
            }
        }
    }

    /// <summary>
    /// One clip array per weapon. Every clip name must contain a '_' because the text after the
    /// last '_' is stripped to form the cache key.
    /// </summary>
    public AnimationClip[] sAnims;

    public AnimationClip[] lAnims;

    public AnimationClip[] kAnims;

    public AnimationClip[] gAnims;

    public AnimationClip[] mAnims;

    public AnimationClip[] vAnims = null;

    public AnimationClip[] aAnims;

    public AnimationClip[] mgAnims;

    public AnimationClip[] dlkAnims;

    public AnimationClip[] dsAnims;

    public AnimationClip[] bowAnims;

    public AnimationClip[] clawAnims;

    AnimationClip[][] anims;

    Animation cacheAnim;

    public Dictionary<string, AnimationClip> curAnimCache = new Dictionary<string, AnimationClip>();

    /// <summary>
    /// Removes the old weapon's clips from the Animation component by their stripped names and
    /// destroys them. It then refills curAnimCache with the new weapon's clips. A weapon whose slot
    /// is null or out of range contributes nothing, so the cache ends up empty.
    /// </summary>
    private void PrepareAnimations(WeaponType oldWeapon, WeaponType newWeapon)
    {
        int __index = (int)oldWeapon;
        if (__index >= 0 && __index < this.anims.Length && this.anims[__index] != null)
        {
            AnimationClip[] _oldAnims = this.anims[__index];

            for (int i = 0; i < _oldAnims.Length; i++)
            {
                AnimationClip _anim = _oldAnims[i];

                if (_anim == null)
                    continue;

                string _name = _anim.name;

                // For example, a clip named "Run_Front_x" is looked up as "Run_Front".
                string _clipName = _name.Substring(0, _name.LastIndexOf('_'));

                AnimationClip _clip = this.cacheAnim.GetClip(_clipName);

                if (_clip != null)
                {
                    this.cacheAnim.RemoveClip(_clipName);

                    UnityEngine.Object.DestroyImmediate(_clip);
                }
            }
        }

        // Cleared on every switch, even when the new weapon has no clip set, so stale clips are
        // never handed out.
        this.curAnimCache.Clear();

        __index = (int)newWeapon;
        if (__index >= 0 && __index < this.anims.Length && this.anims[__index] != null)
        {
            AnimationClip[] _newAnims = this.anims[__index];
            int i = 0;
            while (true)
            {


                if (i >= _newAnims.Length)
                {
                    break;
                }
                AnimationClip _anim = _newAnims[i];

                if (_anim != null)
                    this.curAnimCache.Add(_anim.name.Substring(0, _anim.name.LastIndexOf('_')), _anim);
                i++;
            }
        }

        // Runs after the cache is rebuilt so the animation setup sees the new weapon's clips.
        this.AnimAct.InitializeTpsAnimation();
    }

    public bool isCrouch
    {
        get
        {
            return _isCrouch;
        }

        set
        {
            if (_isCrouch != value)
            {
                _isCrouch = value;

                SwitchMoveState();
            }
        }
    }

    /// <summary>
    /// Chooses between the crouch and walk/run states. It stops the outgoing state so that state's
    /// clips are cleared before the new state starts blending.
    /// </summary>
    public void SwitchMoveState()
    {
        if (_weaponType == WeaponType.None)
        {
            return;
        }

        MoveState newState = _isCrouch ? crouchState : walkRunState;

        // Comparing references avoids stopping and restarting the state that is already active.
        if ((object)newState == (object)curState)
        {
            return;
        }

        if (curState != null)
            curState.Stop();

        curState = newState;
    }

    /// <summary>
    /// Smoothing factor for speedF and speedH. Each step moves them this fraction of the way toward
    /// the measured speed.
    /// </summary>
    public float lerpCount = 0.2f;

    public void Awake()
    {
        cacheAnim = animation;

        // Fourteen slots match the WeaponType indices 0 to 13. Slots 4 (C4) and 9 (BioHand) are
        // never assigned and stay null, and PrepareAnimations treats a null slot as having no
        // clips.
        anims = new AnimationClip[14][];
        anims[0] = sAnims;
        anims[1] = lAnims;
        anims[2] = kAnims;
        anims[3] = gAnims;
        anims[5] = mAnims;
        anims[6] = vAnims;
        anims[7] = aAnims;
        anims[8] = mgAnims;
        anims[10] = dlkAnims;
        anims[11] = dsAnims;
        anims[12] = bowAnims;
        anims[13] = clawAnims;

        cachedTrans = this.transform;

        walkRunState = new WalkRunState(this);

        crouchState = new CrouchState(this);

        if (decorateClip != null)
        {
            decorateAnim = cacheAnim[decorateClip.name];

            if (decorateAnim != null)
            {
                decorateAnim.wrapMode = WrapMode.Loop;

                decorateAnim.AddMixingTransform(decorateRoot);

                decorateAnim.layer = 4;
            }
        }
    }

    public void OnEnable()
    {
        // Resetting the previous pose stops the first FixedUpdate from turning a stale position
        // into a large speed spike.
        prevPos = cachedTrans.position;

        prevRot = cachedTrans.rotation;

        speedF = speedH = 0;

        SwitchMoveState();


        if (decorateAnim != null)
        {
            decorateAnim.weight = 1;

            animation.Play(decorateAnim.name);
        }
    }

    public void Reset()
    {
        if (cachedTrans != null)
        {
            prevPos = cachedTrans.position;

            prevRot = cachedTrans.rotation;
        }

        speedF = speedH = 0;
    }

    public void FixedUpdate()
    {
        if (_weaponType == WeaponType.None)
        {
            return;
        }
        Vector3 pos = cachedTrans.position;

        Quaternion rot = cachedTrans.rotation;

        // World-space velocity of this step. Converting it to local space makes z the forward
        // speed and x the sideways speed.
        Vector3 speed = (pos - prevPos) / (UnityEngine.Time.deltaTime);

        speed = cachedTrans.InverseTransformDirection(speed);

        float speedAbs = Mathf.Abs(speed.z) + Mathf.Abs(speed.x);

        // When the character barely moves, its yaw rate stands in for sideways speed so turning in
        // place still plays the side clips. For example, a 2° turn in a 0.02 s step gives 100
        // degrees per second, which divided by 40 becomes 2.5.
        if (speedAbs < 0.1f)
        {
            speed.x = (Quaternion.Inverse(prevRot) * rot).eulerAngles.y;

            // Maps eulerAngles.y from the range [0, 360) to (-180, 180] so that a left turn comes
            // out negative.
            if (speed.x > 180)
            {
                speed.x -= 360;
            }
            speed.x /= UnityEngine.Time.deltaTime;

            speed.x /= 40f;
        }

        // Clamping to ±8 keeps teleports and large turns from flooding the blend curves.
        speed.z = Mathf.Clamp(speed.z, -8.0f, 8.0f);

        speed.x = Mathf.Clamp(speed.x, -8.0f, 8.0f);

        speedF = Mathf.Lerp(speedF, speed.z, lerpCount);

        speedH = Mathf.Lerp(speedH, speed.x, lerpCount);

        if (curState != null)
        {
            curState.Update(speedF, speedH);
        }

        prevPos = pos;

        prevRot = rot;

        if (decorateAnim != null)
        {
            // Uses the raw, unsmoothed speed from before the turning substitution. For example, a
            // speedAbs of 4.5 gives 4.5 / 9 + 0.3 = 0.8.
            decorateAnim.speed = speedAbs / 9 + 0.3f;
        }
    }
}
