/*
 * Drives the legacy Animation component for a Warrior, in either a third-person mode (isTps,
 * chosen in Awake when a Warrior sits on the same object) or a first-person mode (the Animation on
 * the first child, set up in SetPlayer). Setup gives each known clip a layer, a wrap mode and, for
 * third person, a mixing transform on the spine. Action methods pass a logical name through
 * ActionName and then Play, which fetches the state through GetAnimation and scales its speed to
 * fit a requested duration. In third person, idle, walk, run and crouch are handed to Locomation
 * through SwitchLocmotionState instead of playing clips here.
 */
using UnityEngine;

public class AnimationAct : MonoBehaviour {
    private const string SpineRoute = "Bip01 Spine1";
    private const string ChestRoute = "Bip01 Neck";
    private const string ClavicleLRoute = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 L Clavicle";
    private const string ClavicleRRoute = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 R Clavicle";
    private const string SubDummy01 = "Sub_Dummy01";

    /** 主layer，跳跃 */
    private const int Layer_1 = 1;
    /** 第二layer，动作 */
    private const int Layer_2 = 2;
    /** 第3layer，受击 */
    private const int Layer_3 = 3;

    private readonly string[] surfixes = new string[] {
        "_S", "_L", "_G", "_K", "_C4", "_M", "_V", "_A", "_MG", string.Empty,
    "DLK"
    };

    /// <summary>
    /// Only Idle's first-person branch assigns this; no other method updates it.
    /// </summary>
    public string actionName {
        get;
        private set;
    }
    private string AIdle { get { return ActionName("Idle"); } }
    private string AFire { get { return ActionName("Fire"); } }
    private string AFire2 { get { return ActionName("Fire02"); } }
    private string ATakeIn { get { return ActionName("TakeIn"); } }
    private string AReload { get { return ActionName("Reload"); } }
    private string AWait { get { return ActionName("Wait"); } }
    private string ASkill { get { return ActionName("Skill"); } }
    private string AHit { get { return ActionName("Hit"); } }
    private string AHitBR { get { return ActionName("HitBR"); } }
    private string AHitFL { get { return ActionName("HitFL"); } }

    /// <summary>
    /// Joins the base name and suffix, then maps the result through ActionName, e.g. ("Reload",
    /// "_S") gives "Reload_S".
    /// </summary>
    private string Siffux(string actname, string suff) {
        return ActionName(new System.Text.StringBuilder(actname).Append(suff).ToString());
    }

    /// <summary>
    /// Users and zombies keep the name unchanged. For anyone else holding a weapon whose actType is
    /// 4, "_C4" is appended, e.g. "Fire" becomes "Fire_C4". Every other case returns the name as
    /// given.
    /// </summary>
    private string ActionName(string name) {
        if (player.isUser || player.isZombie) {
            return name;
        }
        if (player.weapon != null) {
            switch (player.weapon.actType) {
            case 4:
                return name + "_C4";
            default:
                return name;
            }
        }
        return name;
    }

    /// <summary>
    /// Returns -1 when there is no player or no weapon, so comparisons with real weapon kinds fail.
    /// </summary>
    private int ActType {
        get {
            return player != null && player.weapon != null ? player.weapon.actType : -1;
        }
    }

    protected UnityEngine.Animation anim;
    private Locomation locamation;

    private Warrior player;
    private Transform trans;
    private Transform spine;
    private Transform chest;

    private Transform clavicleL;
    private Transform clavicleR;

    /// <summary>
    /// Set only in Awake, so a component added without a Warrior stays in first-person mode.
    /// </summary>
    private bool isTps;
    public float pitch;

    private Transform dummy01;
    /// <summary>
    /// Lets Fire(int) fall back to the plain "Fire" clip when no "Fire02" clip exists.
    /// </summary>
    private bool hasFire02;

    /// <summary>
    /// Third-person setup runs here only when a Warrior is found on the same object.
    /// </summary>
    public void Awake() {
        player = gameObject.GetComponent<Warrior>();
        this.locamation = gameObject.GetComponent<Locomation>();
        this.trans = transform;
        if (player != null) {
            isTps = true;
            InitializeTpsAnimation();
        }
    }

    /// <summary>
    /// Sampling applies the current animation pose at once, before the first animation update.
    /// </summary>
    public void Start() {
        if (isTps) {
            animation.Sample();
        }
    }

    public bool mixing = true;
    public bool mix_fire = true;
    /// <summary>
    /// The first call, while anim is still null, only caches the bones and configures the two C4
    /// clips. The remaining clips are configured only by a later call, once anim has been assigned.
    /// </summary>
    internal void InitializeTpsAnimation() {
        if (anim == null) {
            anim = animation;

            spine = Util.FindChildrenRecursive(transform, SpineRoute);
            chest = Util.FindChildrenRecursive(transform, ChestRoute);

            // With mixing off, no mixing transform is added, so these clips animate the whole
            // skeleton instead of only the spine and its children.
            if (!mixing) {
                spine = chest = null;
            }

            clavicleL = transform.Find(ClavicleLRoute);
            clavicleR = transform.Find(ClavicleRRoute);
            dummy01 = Util.FindChildrenRecursive(transform, SubDummy01);

            // Both C4 clips sit on layer 2 over the locomotion layers. Plant loops until it is
            // stopped, while Put plays once.
            AnimationState C4Plant;
            AnimationState C4Put;
            if ((C4Plant = GetAnimation("Plant_C4")) != null) {
                C4Plant.layer = Layer_2;
                C4Plant.wrapMode = WrapMode.Loop;
                if (this.spine != null) {
                    C4Plant.AddMixingTransform(this.spine);
                }
            }

            if ((C4Put = GetAnimation("Put_C4")) != null) {
                C4Put.layer = Layer_2;
                C4Put.wrapMode = WrapMode.Once;
                if (this.spine != null) {
                    C4Put.AddMixingTransform(this.spine);
                }
            }

        } else {
            // AddMixingTransform limits each clip to the spine and its descendants, so upper-body
            // actions play over leg locomotion on the lower layers.
            AnimationState anitake;
            if ((anitake = GetAnimation("TakeIn")) != null) {
                anitake.layer = Layer_2;
                anitake.wrapMode = WrapMode.Once;
                if (this.spine != null) {
                    anitake.AddMixingTransform(this.spine);
                }
            }
            AnimationState anifire;
            if ((anifire = GetAnimation("Fire")) != null) {
                anifire.layer = Layer_2;
                anifire.wrapMode = WrapMode.Once;
                if (mix_fire) {
                    if (this.spine != null) {
                        anifire.AddMixingTransform(this.spine);
                    }
                    anifire.blendMode = AnimationBlendMode.Blend;
                }
            }
            AnimationState anidunt;
            if ((anidunt = GetAnimation("Dunt")) != null) {
                anidunt.layer = Layer_2;
                anidunt.wrapMode = WrapMode.Once;
                if (mix_fire) {
                    if (this.spine != null) {
                        anidunt.AddMixingTransform(this.spine);
                    }
                    anidunt.blendMode = AnimationBlendMode.Blend;
                }
            }
            AnimationState anireload;
            if ((anireload = GetAnimation("Reload")) != null) {
                anireload.layer = Layer_2;
                // ActType is read when this runs, so the reload wrap mode reflects the weapon held
                // at setup time: actType 12 plays once, and every other value loops.
                anireload.wrapMode = (ActType == 12 ? WrapMode.Once : WrapMode.Loop);
                if (this.spine != null) {
                    anireload.AddMixingTransform(this.spine);
                }
            }
            AnimationState anihit;
            if ((anihit = GetAnimation("Hit")) != null) {
                if (this.spine != null) {
                    anihit.AddMixingTransform(this.spine);
                }
                // Hit reactions use layer 3, above the action layer, so a hit overrides a fire or
                // reload pose while it plays.
                anihit.layer = Layer_3;
            }

            AnimationState anifire2;
            if ((anifire2 = GetAnimation("Fire02")) != null) {
                hasFire02 = true;
                anifire2.layer = Layer_2;
                anifire2.wrapMode = WrapMode.Once;
                if (mix_fire) {
                    if (this.spine != null) {
                        anifire2.AddMixingTransform(this.spine);
                    }
                    anifire2.blendMode = AnimationBlendMode.Blend;
                }
            }

            // These four clips get the same treatment as Fire: layer 2, play once, and a spine mix
            // plus blend mode only when mix_fire is set.
            Blend("Fire_1_Ready", Layer_2, WrapMode.Once, AnimationBlendMode.Blend);
            Blend("Fire_1", Layer_2, WrapMode.Once, AnimationBlendMode.Blend);
            Blend("Fire_2_Ready", Layer_2, WrapMode.Once, AnimationBlendMode.Blend);
            Blend("Fire_2", Layer_2, WrapMode.Once, AnimationBlendMode.Blend);

            AnimationState jumpUp;
            if ((jumpUp = GetAnimation("JumpUp")) != null) {
                // ClampForever holds the last jump-up frame until JumpFinish stops it.
                jumpUp.layer = Layer_1;
                jumpUp.wrapMode = WrapMode.ClampForever;
            }
            AnimationState jumpDown;
            if ((jumpDown = GetAnimation("JumpDown")) != null) {
                jumpDown.layer = Layer_1;
                jumpDown.wrapMode = WrapMode.Once;
            }

            if ((anihit = GetAnimation("HitBR")) != null) {
                if (this.spine != null) {
                    anihit.AddMixingTransform(this.spine);
                }
                anihit.layer = Layer_3;
            }

            if ((anihit = GetAnimation("HitFL")) != null) {
                if (this.spine != null) {
                    anihit.AddMixingTransform(this.spine);
                }
                anihit.layer = Layer_3;
            }

            // Decade is mixed only on the Sub_Dummy01 bone, loops on layer 4 and starts at once,
            // so it runs alongside every other layer.
            if (dummy01 != null) {
                AnimationState lookLHand;
                if ((lookLHand = GetAnimation("Decade")) != null) {
                    lookLHand.AddMixingTransform(dummy01);
                    lookLHand.layer = 4;
                    lookLHand.wrapMode = WrapMode.Loop;
                    anim.Play("Decade");
                }
            }
            AnimationState shieldoff;
            if ((shieldoff = GetAnimation("ShieldOff")) != null) {
                if (this.spine != null) {
                    shieldoff.AddMixingTransform(this.spine);
                }
                shieldoff.layer = 4;
            }
        }
    }

    /// <summary>
    /// Finds the clip and sets its layer and wrap mode. The spine mix and the blend mode are
    /// applied only when mix_fire is on, matching the Fire setup.
    /// </summary>
    private void Blend(string actName, int layer,
                        [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.DefaultParameterValue(WrapMode.Once)] WrapMode wrap,
                        [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.DefaultParameterValue(AnimationBlendMode.Blend)] AnimationBlendMode blend) {
        AnimationState reload1;
        if ((reload1 = GetAnimation(actName)) != null) {
            reload1.layer = layer;
            reload1.wrapMode = wrap;
            if (mix_fire) {
                if (this.spine != null) {
                    reload1.AddMixingTransform(this.spine);
                }
                reload1.blendMode = blend;
            }
        }
    }

    /// <summary>
    /// Unlike the third-person path, this indexes the Animation directly and never adds clips from
    /// the locomotion cache.
    /// </summary>
    private void InitializeFpsAnimation() {
        anim = transform.GetChild(0).GetComponent<Animation>();
        spine = null; //mix is disabled for fps.
        // TakeIn is used without a null check, unlike every clip below it.
        AnimationState anitake = anim["TakeIn"];
        anitake.layer = Layer_2;
        anitake.wrapMode = WrapMode.Once;

        AnimationState anifire;
        if ((anifire = anim["Fire"]) != null) {
            anifire.layer = Layer_2;
            anifire.wrapMode = WrapMode.Once;
        }

        AnimationState anireload;
        if ((anireload = anim["Reload"]) != null) {
            anireload.layer = Layer_2;
            anireload.wrapMode = WrapMode.Once;
        }
        AnimationState anireload2;
        if ((anireload2 = anim["Reload02"]) != null) {
            anireload2.layer = Layer_2;
            anireload2.wrapMode = WrapMode.Once;
        }
        AnimationState anifire2;
        if ((anifire2 = anim["Fire02"]) != null) {
            hasFire02 = true;
            anifire2.layer = Layer_2;
            anifire2.wrapMode = WrapMode.Once;
        }

        AnimationState aniwait;
        if ((aniwait = anim["Wait"]) != null) {
            aniwait.layer = Layer_2;
            aniwait.wrapMode = WrapMode.ClampForever;
        }

        AnimationState aniidle;
        // Idle clips keep the default layer 0 and loop, so layer-2 actions override them.
        if ((aniidle = anim["Idle"]) != null) {
            aniidle.wrapMode = WrapMode.Loop;
        }
        AnimationState aniidle2;
        if ((aniidle2 = anim["Idle02"]) != null) {
            aniidle2.wrapMode = WrapMode.Loop;
        }

        AnimationState C4Plant;
        if ((C4Plant = anim["Plant"]) != null) {
            C4Plant.layer = Layer_2;
            C4Plant.wrapMode = WrapMode.Loop;
        }
        AnimationState C4Put;
        if ((C4Put = anim["Put"]) != null) {
            C4Put.layer = Layer_2;
            C4Put.wrapMode = WrapMode.Once;
        }

        AnimationState reload1;
        if ((reload1 = anim["Reload1"]) != null) {
            reload1.layer = Layer_2;
            reload1.wrapMode = WrapMode.ClampForever;
        }

        AnimationState reload2;
        if ((reload2 = anim["Reload2"]) != null) {
            reload2.layer = Layer_2;
            reload2.wrapMode = WrapMode.ClampForever;
        }

        AnimationState reload3;
        if ((reload3 = anim["Reload3"]) != null) {
            reload3.layer = Layer_2;
            reload3.wrapMode = WrapMode.Once;
        }

        AnimationState anib;
        if ((anib = anim["Fire_B"]) != null) {
            anib.layer = Layer_2;
            anib.wrapMode = WrapMode.Once;
        }

        AnimationState anic;
        if ((anic = anim["Fire_E"]) != null) {
            anic.layer = Layer_2;
            anic.wrapMode = WrapMode.Once;
        }
        AnimationState anid;
        if ((anid = anim["Fire_F"]) != null) {
            anid.layer = Layer_2;
            anid.wrapMode = WrapMode.ClampForever;
        }

        AnimationState aniskill;
        if ((aniskill = anim["Skill"]) != null) {
            aniskill.layer = Layer_2;
            aniskill.wrapMode = WrapMode.Once;
        }
    }

    /// <summary>
    /// First-person clips must be configured before EnterIdle, because that path plays the idle
    /// clip.
    /// </summary>
    public void SetPlayer(Warrior attachedplayer) {
        player = attachedplayer;
        if (!isTps) {
            InitializeFpsAnimation();
        }
        EnterIdle();
    }

    public void SwitchLocmotionState() {
        if (this.locamation != null && player != null) {
            // Zombies always get BioHand. Otherwise the weapon's actType is cast straight to the
            // enum.
            this.locamation.Weapon = ActToWeapon(ActType, player.isZombie);
            this.locamation.isCrouch = player.crouching;
        }
    }

    /// <summary>
    /// The cast works only while the numbering of Locomation.WeaponType matches actType values.
    /// </summary>
    private static Locomation.WeaponType ActToWeapon(int actType, bool biochem) {
        if (biochem)
            return Locomation.WeaponType.BioHand;
        return (Locomation.WeaponType)actType;
    }

    /// <summary>
    /// Does nothing for a dead player. In third person, locomotion is updated unless the weapon
    /// kind is C4. In first person, the idle clip plays if it exists.
    /// </summary>
    public virtual void EnterIdle() {
        if (!player.alive) {
            return;
        }
        if (isTps) {
            if (ActType == (int)WeaponKindType.C4) {
                return;
            }
            SwitchLocmotionState();
            return;
        }
        if (anim != null) {
            AnimationState idle;
            if ((idle = GetAnimation(AIdle)) != null) {
                anim.Play(AIdle);
            }
        }
    }

    public virtual void EnterWalk() {
        if (!player.alive || !isTps) {
            return;
        }
        SwitchLocmotionState();
    }

    public virtual void EnterRun() {
        if (!player.alive || !isTps) {
            return;
        }
        SwitchLocmotionState();
    }

    public virtual void JumpUp(float time = -1) {
        Play(ActionName("JumpUp"), time);
    }

    public virtual void JumpDown(float time = -1) {
        Play(ActionName("JumpDown"), time);
    }

    public void JumpFinish() {
        if (this.anim != null) {
            this.anim.Stop(ActionName("JumpUp"));
            this.anim.Stop(ActionName("JumpDown"));
        }
    }

    /// <summary>
    /// Third person stops any looping reload and returns the legs to locomotion. First person
    /// restarts idle with StopAll, which clears every other playing clip.
    /// </summary>
    public virtual void Idle() {
        if (!player.alive) {
            return;
        } 
        if (isTps) {
            anim.Stop(ActionName("Reload"));
            SwitchLocmotionState();
        } else {
            anim.Play(actionName = AIdle, PlayMode.StopAll);
        }
    }

    public virtual void Hit() {
        Play(AHit, -1, true);
    }

    public void HitBR() {
        Play(AHitBR, -1, true);
    }

    public void HitFL() {
        Play(AHitFL, -1, true);
    }

    public virtual void TakeIn(float time = -1) {
        Play(ATakeIn, time);
    }

    public virtual void Reload(float time = -1) {
        Play(AReload, time);
    }

    public virtual void Reload(string suffix, float time = -1) {
        Play(Siffux("Reload", suffix), time, true);
    }

    public virtual void Prepare(float time = -1) {
        Play(AWait, time);
    }

    public virtual void Skill(float time = -1) {
        Play(ASkill, time);
    }

    /// <summary>
    /// An index above 1 selects "Fire02" only when that clip exists; otherwise the plain "Fire"
    /// clip plays, e.g. Fire(2) without Fire02 plays "Fire".
    /// </summary>
    public virtual void Fire(int index = 1, float time = -1) {
        Fire((index > 1 && hasFire02 ? "02" : string.Empty), time);
    }

    public virtual void Fire(string suffix, float time = -1) {
        Play(Siffux("Fire", suffix), time, true);
    }

    /// <summary>
    /// Enters the fire.
    /// </summary>
    public virtual void Fire(WrapMode mode, float time = -1) {
        // The wrap mode set here stays on the state after the shot, so later Fire calls inherit
        // it.
        string aniName = AFire;
        AnimationState aniState = GetAnimation(aniName);
        if (aniState == null) {
            return;
        }
        aniState.wrapMode = mode;
        Play(aniName, time, true);
    }

    public virtual void Dunt(float time = -1) {
        Play(ActionName("Dunt"), time);
    }

    public virtual void CrouchDown(float time = -1) {
        SwitchLocmotionState();
    }

    public virtual void CrouchUp(float time = -1) {
        SwitchLocmotionState();
    }

    public void PlayCrouchDown() {
        // Passing the clip's own length as the time makes Play compute a speed of 1 for a
        // non-looping clip.
        var len = GetDuration("CrouchDown");
        Play(ActionName("CrouchDown"), len);
        SwitchLocmotionState();
    }

    public void PlayCrouchUp() {
        var len = GetDuration("CrouchUp");
        Play(ActionName("CrouchUp"), len);
        SwitchLocmotionState();
    }

    public virtual void PlayAction(string name, float time=-1, bool reset = false) {
        Play(ActionName(name), time: time, reset: reset);
    }

    /// <summary>
    /// Gets Animation Duration
    /// </summary>
    /// <returns>
    /// 	The animation duration.
    /// </returns>
    public float GetDuration(string name) {
        // Returns 0 when there is no Animation or when the clip cannot be found, even after the
        // cache lookup.
        name = ActionName(name);
        if (anim == null) {
            return 0.0f;
        }
        AnimationState idle;
        if ((idle = GetAnimation(name)) != null) {
            return idle.length;
        }
        return 0.0f;
    }

    /// <summary>
    /// When the Animation lacks the state, a clip of the same name from the locomotion cache is
    /// added once, so later lookups find it directly.
    /// </summary>
    public AnimationState GetAnimation(string animationName) {
        AnimationState ani = anim[animationName];
        AnimationClip clip;//Add Animation if first visit and is a valid player.
        if (ani == null && this.locamation != null && this.locamation != null &&
            locamation.curAnimCache.TryGetValue(animationName, out clip)) {
            anim.AddClip(clip, animationName);
            ani = anim[animationName];
        }
        return ani;
    }

    /// <summary>
    /// Silently ignores missing components or clips, so callers never check whether an action
    /// exists.
    /// </summary>
    private void Play(string animationName, float time = -1, bool reset = false) {
        if (anim == null) {
            return;
        }
        AnimationState state = GetAnimation(animationName);
        if (state == null) {
            return;
        }
        // Stopping first rewinds the state, so a repeated shot or hit restarts from frame zero
        // instead of continuing.
        if (reset) {
            anim.Stop(animationName);
        }
        if (state.wrapMode != WrapMode.Loop) {
            // Non-looping clips are stretched to fit the requested time, e.g. a 2-second clip with
            // time 0.5 gets speed 4. A time of 0 or less keeps speed 1.
            state.speed = (time <= 0) ? 1 : state.length / time;
        } else {
            state.speed = 1;// sync hands and feet;
        }
        anim.Play(animationName);
    }

    public void Stop() {
        if (anim != null) {
            anim.Stop();
        }
    }

    /// <summary>
    /// Converts the world axis into the bone's local space and post-multiplies the local rotation,
    /// turning the bone by angle degrees about that axis.
    /// </summary>
    private static void Rotate(Transform trans, float angle, Vector3 localToWorldRight) {
        Vector3 localRight = trans.InverseTransformDirection(localToWorldRight);
        trans.localRotation = trans.localRotation * Quaternion.AngleAxis(angle, localRight);
    }

    /// <summary>
    /// Maps angles of 180 and above into negative values, e.g. 350 becomes -10. It then caps the
    /// result at 10 when crouching or 45 when standing, and floors it at -60 in both cases.
    /// </summary>
    public float Pitch {
        private get {
            float p = pitch;
            if (p >= 180f) {
                p -= 360f;
            }
            if (player.crouching && p > 10f) {
                p = 10f;
            } else if (p > 45f) {
                p = 45f;
            } else if (p < -60f) {
                p = -60f;
            }
            return p;
        }
        set {
            // Changes smaller than one degree are dropped, which keeps jitter out of the stored
            // pitch.
            if (Mathf.Abs(this.pitch - value) < 1f) {
                return;
            }
            this.pitch = value;
        }
    }
}
