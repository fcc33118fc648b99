/*
 * Central table of gameplay constants: weapon action, fire and sight types, body and camera
 * heights, movement, jump and spread values, rotation defaults and limits, item and text IDs, and
 * rage tuning. A few helpers derive movement state, jump speed, view range and screen-centre
 * points from them. Most are const and so are inlined into every assembly that reads them, which
 * must then be rebuilt after a change.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using EAction = com.syvanex.data.EAction;

public class Consts
{
    public const int codeVersion = 7;
    /// <summary>
    /// Action kind codes run from 0 to 13 with no gaps.
    /// </summary>
    public const int ACT_SHORT = 0;
    public const int ACT_LONG = 1;
    public const int ACT_MELEE = 2;
    public const int ACT_GRENADE = 3;
    public const int ACT_C4 = 4;
    public const int ACT_MACHINE = 5;
    public const int ACT_SNIPE = 6;
    public const int ACT_AXE = 7;
    public const int ACT_MG = 8;
    public const int ACT_BIO_HAND = 9;
    public const int ACT_DOUBLE_ATTACK = 10;
    public const int ACT_DOUBLE_SHORT = 11;
    public const int ACT_BOW = 12;
    public const int ACT_CLAW = 13;

    /// <summary>
    /// Fire modes start at 1, unlike action kinds, which start at 0.
    /// </summary>
    public const int FIRE_SINGLE = 1;

    public const int FIRE_MULTIPLE = 2;

    public const int FIRE_SNIPE = 3;

    public const int FIRE_SNIPE_MULTIPLE = 4;
    public const int FIRE_LAUNCH = 5;
    public const int RELOAD_1_PART = 1;
    public const int RELOAD_3_PART = 3;
    public const int SIGHT_HOLOGRAPHIC = 1;
    public const int SIGHT_REFLECTIVE = 2;
    public const int SIGHT_TELESCOPE = 3;
    public const int SIGHT_BIOCHEM = 4;
    public const int SIGHT_BOW = 5;

    public const float Height_Stand = 1.6f;
    public const float Height_Crouch = 1.08f;
    public const float Height_Stand_Camera = 1.5f; //站立眼睛
    public const float Height_Crouch_Camera = 0.96f; //下蹲眼睛

    public const float M_Body_Stand = 1.7f;
    public const float M_Name_Stand = 1.8f;
    public const float M_View_Stand = 1.5236f;

    public const float F_Body_Stand = 1.65f;
    public const float F_Name_Stand = 1.75f;
    public const float F_View_Stand = 1.5125f;

    public const float H_Body_Crouch = 1.14f;
    public const float H_Name_Crouch = 1.25f;
    public const float H_View_Crouch = 1.0f;

    public const float H_Tall_Delta = 0f;

    public const float Time_Stand_Crouch = 0.1f; //下蹲时间
    public const float Time_Crouch_Stand = 0.1f; //站立时间
    /// <summary>
    /// This is static rather than const because it calls Mathf.Sqrt: sqrt(0.2) ≈ 0.447, plus 2.25,
    /// gives about 2.697 seconds.
    /// </summary>
    public static float Drop_Time = Mathf.Sqrt(0.2f) + 2.25f;//跳跃下坠缓冲时间;

    public const int CAMP_ZOMBIE = 3; //模式:生存挑战
    public const int CAMP_PVE = 4; //模式：死亡运动

    public const int CAMP_SLAUGHTER = 5; //模式：僵尸屠杀

    public const int BloodThreshold = 20;

    /// <summary>
    /// Stored already squared: 8 × 8 = 64.
    /// </summary>
    public const float DistanceThreshold = 8.0f * 8.0f;

    public const float Velocity_Walk = 3.5f; //步行速度

    public const float Velocity_Run = 7f; //奔跑速度

    /// <summary>
    /// Derived from Velocity_Walk, giving 1.75.
    /// </summary>
    public const float Velocity_CrouchWalk = Velocity_Walk*0.5f; //下蹲移动速度     

    public const float Gravity = 10f;

    public const float Drop_Height = 1.0f; //站立下坠最大高度

    public const float Distribution_Min = 5.0f; //行走时弹道最小散布

    public const float Distribution_Max = 5.0f; //奔跑时弹道最大散布

    public const float Distribution_Plus = 0.0f; //跳跃时弹道额外增加散布

    public const float Distribution_Recovery = 10.0f; //跳跃时弹道散布补正速度

    public const float SpeedDown = 0f; //减速百分比

    public const int ExplosivePadID = 711021;
    public const int ExplosiveID = 711011;

    /// <summary>
    /// Explosive action codes run from 1011 to 1017.
    /// </summary>
    public const int Explosive_Infuze = 1011; //开始安放
    public const int Explosive_Defuze = 1012; //开始拆除
    public const int Explosive_Infuze_Abort = 1013; //终止安放
    public const int Explosive_Defuze_Abort = 1014; //终止拆除

    public const int Explosive_Pick = 1015;
    public const int Explosive_Infuzing = 1016;
    public const int Explosive_Defuzing = 1017;

    public const int DefaultAmmo = 900000; //初始弹药量

    public const int LauncherID = 711001;
    public const int Rocket_1_ID = 711002;

    public const int HeroMeleeID = 8001; //近战格斗技

    public const int HeroActorID = 1999;

    public const int Battle_Prepare = 1001; //战斗准备中...

    public const int Battle_Start = 1002; //战斗开始

    public const int Battle_Stop = 1003; //战斗结束

    public const int Battle_Rebels = 1004; //红方获得胜利

    public const int Battle_Alliance = 1005; //蓝方获得胜利

    public const int Battle_First_Kill = 62;

    public const int KillCount_TextId = 62;

    public const int Final_Killer = 70;

    public const int KillCount_Final = 5;

    public const int KillCount_Floor = 2;

    public const int KillCount_Ceiling = 8;

    public const int KillCount_Number = 316;

    public const int Breathing_Floor = 1;
    public const int Breathing_Ceiling = 2;
    public const int Dying_Floor = 1;
    public const int Dying_Ceiling = 3;
    public const int Shotted_Floor = 1;
    public const int Shotted_Ceiling = 2;

    public const float RotateMaximum = 200; //最大输出灵敏度

    public const float RotateDefaultX = 40f; //左右默认灵敏度

    public const float RotateDefaultY = 35f;

    public const float RotateDefaultXPad = 20f; //左右默认灵敏度

    public const float RotateDefaultYPad = 17.5f;

    public const float RotateThreshold = 5f; //低速向高速滑动阈值

    public const float RotateLowSpeed = 0F;

    public const float RotateLowRatio = 1f; //低速方式输出调节参数

    public const float RotateHighSpeed = 0F;

    public const float RotateHighRatio = 3f; //高速方式输出调节参数

    public const float RotateHighTime = 1f;

    public const float RotateThresholdMax = 15f;//低速向高速滑动阈值上限

    public const float RotateRatioMax = 5f; //高速方式输出调节参数上限

    public const float RotateGamepad = 144f;

    public const float RotateGamepadMin = 0f;

    public const float RotateGamepadMax = 240f;

    public const float WalkRadius = 10f;

    public const float RunRadius = 20f;

    public const int Idle = 16;

    public const int Walk = 48;

    public const int Maxm = 64;

    public const float DetectScope = 1.5f;

    public const float DetectRange = 100f;

    public const float DetectFan = 5f;

    public const float FocusTime = 1f;

    /// <summary>
    /// This is an ObscuredFloat from the anti-cheat library, so it is static readonly rather than
    /// const, and the float is assigned through implicit conversion.
    /// </summary>
    public static readonly CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat DetectFocus = 10f;

    public const float SightScopePlus = 0.5f;

    public const float SightFocusPlus = 5f;

    public const float TriggerSize = 68f;

    public const float TriggerDelay = 0.4f;

    public const float FieldOfView = 45f;

    public const float SpeedupFov = 50f;
    
    public const float JumpMaxTime = 10;

    public const float JumpUpTime = 0.2f;

    public const float JumpDownTime = 0.2f;

    public const float JumpBufferTime = 0.25f;

    public const float JumpHeight = 1.0f; //跳跃高度

    /// <summary>
    /// Shared empty list; it is mutable, so callers must not add to it, or every reader would see
    /// the items.
    /// </summary>
    public static readonly List<int> ListIntEmpty = new List<int>();

    /// <summary>
    /// From v² = 2gh: with JumpHeight 1 and Gravity 10, sqrt(20) ≈ 4.47 units per second.
    /// </summary>
    public static float VelocityJump(float h, float gravity)
    {
        return Mathf.Sqrt(2 * gravity * h);
    }

    /// <summary>
    /// Zero position in network form, built once through BeanConverter.toBean.
    /// </summary>
    public static readonly com.syvanex.gclient.Vec3 Vec3ZeroBean = Vector3.zero.toBean();

    public const float PitchUpMax = 60.0f;

    public const float PitchDownMax = 45.0f;

    public const float PitchDownCrouchMax = 10.0f;

    public static EAction Convert(Warrior warrior, Vector3 speed, bool fps = false)
    {
        // Vertical speed is dropped so that jumping or falling does not count as moving.
        speed.y = 0;
        float magnitude = speed.magnitude;
        // First-person runs start 0.1 below the warrior's run speed; otherwise anything above walk
        // speed plus 0.5 runs. With walk 3.5 and run 7, a speed of 4.5 is Run in third person but
        // Walk in first person.
        if(fps && magnitude > warrior.VelocityRun - 0.1f)
            return EAction.Run;

        if(!fps && magnitude > warrior.VelocityWalk + 0.5f)
            return EAction.Run;

        // A speed of 0.01 or less counts as standing still.
        return magnitude > 0.01f ? EAction.Walk : EAction.Idle;
    }

    public static float InRange(float ange, bool world)
    {
        // World mode halves the angle; otherwise the result is 45 times the angle's share of 180,
        // clamped to 4.5–45. E.g. 90 gives 22.5 and 10 gives 4.5.
        return world ? ange * 0.5f : 45f * Mathf.Clamp(ange / 180.0f, 0.1f, 1.0f);
    }

    public const int VolumeMax = 100;

    public static Vector2 ScreenCenter2D
    {
        get { return new Vector2(Screen.width * 0.5f, Screen.height * 0.5f); }
    }

    public static Vector3 ScreenCenter
    {
        // Built from Screen on every read, so it follows resolution changes.
        get { return new Vector3(Screen.width*0.5f, Screen.height*0.5f, 0f);}
    }

    public static Ray ScreenCenterRay
    {
        // Depends on Camera.main, which is null when no camera is tagged MainCamera; reading this
        // property then throws.
        get { return Camera.main.ScreenPointToRay(ScreenCenter);}
    }
    
    public const int HeroPrototype = 0;

    public const int InitialWeapon = 105021; //主角初始武器

    public const int WaveTime = 10; //波动时间10秒

    public const int IdleTime = 3; //波动间隔3秒

    public const int CountDown = 3; //中场倒计时

    public const int TimeOut = 15; //15秒后补满

    public const int EneryMax = 100; //必杀需要100怒气

    public const float DeadKeep = 4f; //看尸体4秒

    public const float EneryDown = 0.25f; //怒气消减

    public const float EnerySetup = 2f; //怒气补充

    /// <summary>
    /// Rage modifier IDs run from 1100 to 1105.
    /// </summary>
    public const int MINUS_1 = 1100; //觉醒期，比赛产生的怒气减少

    public const int PLUS_1 = 1101; //觉醒期，被击中产生的怒气提升
    public const int MINUS_2 = 1102; //爆发期，比赛产生的怒气不变

    public const int PLUS_2 = 1103; //爆发期，被击中产生的怒气提升

    public const int PLUS_GUN = 1104; //用枪击杀敌人的怒气提升

    public const int PLUS_GUN_1 = 1105; //特殊用枪击杀敌人的怒气提升

    public const string Star = "Score";
    public const string HP = "HP";
    public const string Ammo = "Ammo";
    public const string Time = "Time";

    public const string RouletteScore = "Icon_RouletteScore";
    public const string ChallangeCoin = "Icon_ChallangeCoin";
}
