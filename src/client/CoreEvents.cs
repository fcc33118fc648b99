/*
 * Value types that carry event payloads for countdowns, scores, deaths, energy, item pickups, kill
 * notices, messages and injury effects. Most only hold fields filled by a constructor.
 * PrivateKillNotice and TipInjure also have static factories that turn raw game values into a
 * notice type or a hit-effect id. In TipInjure, armor checks on equipment slots choose between
 * blood and bump effects, GetHitEFX lets metal roles override with metal effects, and GetAudio
 * turns an effect id into a sound id using the role's gender.
 */
namespace client
{
    using System;
    using UnityEngine;
    using client.data;
    
    /// <summary>
    /// 倒计时模型
    /// </summary>
    public struct CountDown
    {
        /// <summary>
        /// 倒计时时长（倒数）
        /// </summary>
        public int duration;

        /// <summary>
        /// 倒计时类型
        /// </summary>
        public CountDownMode mode;
        
        /// <summary>
        /// 倒计时模型构造器
        /// </summary>
        /// <param name="duration">倒计时时长</param>
        /// <param name="mode">倒计时模式（正反）</param>
        public CountDown(int duration, CountDownMode mode = CountDownMode.Run)
        {
            this.duration = duration;
            this.mode = mode;
        }
    }

    public struct ScoreBoth
    {
        /// <summary>
        ///  主动方得分
        /// </summary>
        public int actives;
        /// <summary>
        /// 被动方得分
        /// </summary>
        public int passives;

        /// <summary>
        /// 得分模型构造器
        /// </summary>
        /// <param name="actives">主动方得分</param>
        /// <param name="passives">被动方得分</param>
        public ScoreBoth(int actives, int passives)
        {
            this.actives = actives;
            this.passives = passives;
        }
    }

    public struct DeadData
    {
        /// <summary>
        /// 倒计时
        /// </summary>
        public int countdown;

        /// <summary>
        /// 角色血量
        /// </summary>
        public int hp;

        /// <summary>
        /// 角色护甲
        /// </summary>
        public int ac;

        /// <summary>
        /// 角色死亡数据模型构造器
        /// </summary>
        /// <param name="countdown">倒计时</param>
        /// <param name="hp">角色血量</param>
        /// <param name="ac">角色护甲</param>
        public DeadData(int countdown, int hp, int ac)
        {
            this.countdown = countdown;
            this.hp = hp;
            this.ac = ac;
        }
    }

    public struct Energy
    {
        /// <summary>
        /// 能量值
        /// </summary>
        public int value;

        /// <summary>
        /// 能量值上限
        /// </summary>
        public int valuemax;

        /// <summary>
        /// 模式
        /// </summary>
        public int mode;

        /// <summary>
        /// 是否强制显示，不显示为false
        /// </summary>
        public bool force;

        /// <summary>
        /// 能量值数据模型构造器
        /// </summary>
        /// <param name="value">能量值</param>
        /// <param name="valuemax">能量值上限</param>
        /// <param name="mode">模式</param>
        /// <param name="force">是否强制显示，不显示为false</param>
        public Energy(int value, int valuemax, int mode, bool force)
        {
            this.value = value;
            this.valuemax = valuemax;
            this.mode = mode;
            this.force = force;
        }
    }

    /// <summary>
    /// Pickup payload pairing an item id with a pos value; the constructor only copies them.
    /// </summary>
    public struct ItemPick
    {
        public int id;
        public int pos;

        public ItemPick(int id, int pos)
        {
            this.id = id;
            this.pos = pos;
        }
    }

    /// <summary>
    /// 击杀通知，通常用于右上角发布击杀信息 (kill下面那种)
    /// </summary>
    public struct KillNotice
    {
        /// <summary>
        /// 杀手id
        /// </summary>
        public int killerid;

        /// <summary>
        /// 死者id
        /// </summary>
        public int deadid;

        /// <summary>
        /// 击杀类型
        /// </summary>
        public int killtype;

        /// <summary>
        /// 击杀者使用的武器类型 
        /// </summary>
        public int weaponid;

        /// <summary>
        /// 击杀数据模型构造器
        /// </summary>
        /// <param name="killer">击杀者id</param>
        /// <param name="dead">死者id</param>
        /// <param name="type">击杀类型</param>
        /// <param name="weapon">击杀者使用的武器类型</param>
        public KillNotice(int killer, int dead, int type, int weapon)
        {
            this.killerid = killer;
            this.deadid = dead;
            this.killtype = type;
            this.weaponid = weapon;
        }
    }

    /// <summary>
    /// Values come from FromMyKill or From, as the constructor is private;
    /// default(PrivateKillNotice) also exists with every field zero or false, which reads as
    /// Type.Normal.
    /// </summary>
    public struct PrivateKillNotice
    {
        public enum Type
        {
            Normal,
            FirstBlood,
            Blow,
            SuperGod,//霸屏
            KillMatrix,
            HeadShot,
            Infection,
            Shield,
            Melee,
            Hunter,
            KillHunter,

            PVE_HeadShot,
            PVE_KillBoss,
        }

        public Type killtype;

        public int combokill;
        public int score;
        public int comboscore;

        public bool revenge;

        /// <summary>
        /// Sets killtype to Normal and revenge to false because a struct constructor has to assign
        /// every field; the factories then override killtype.
        /// </summary>
        private PrivateKillNotice(int combokill, int score, int comboscore)
        {
            killtype = Type.Normal;
            revenge = false;
            this.combokill = combokill;
            this.score = score;
            this.comboscore = comboscore;
        }

        /// <summary>
        /// The head-shot check comes last, so it wins over SuperGod. Killtype 2 with combokill 9
        /// gives HeadShot, killtype 1 with combokill 8 gives SuperGod, and combokill 7 stays
        /// Normal; no other killtype value is mapped.
        /// </summary>
        public static PrivateKillNotice FromMyKill(int killtype, int combokill, int score, int comboscore)
        {
            var ret = new PrivateKillNotice(combokill, score, comboscore);
            if (combokill > 7)
            {
                ret.killtype = Type.SuperGod;
            }
            if (killtype == 2)
            {
                ret.killtype = Type.HeadShot;
            }
            return ret;
        }

        public static PrivateKillNotice From(Type type)
        {
            // Builds a notice set only by type, with combokill and score 0, comboscore 1 and the
            // given killtype applied through the object initializer.
            return new PrivateKillNotice(0, 0, 1){ killtype = type };
        }
    }

    /// <summary>
    /// 右上角的类似xx级：还差Y经验升级之类的提示
    /// </summary>
    public struct MessageNotice
    {
        /// <summary>
        /// 提示内容在公共提示模板表里的ID （类似xx级：还差Y经验升级之类的提示）
        /// </summary>
        public int msgid;

        /// <summary>
        /// 传入的参数
        /// </summary>
        public string[] detail;

        /// <summary>
        /// 右上角的类似xx级：还差Y经验升级之类的提示构造器
        /// </summary>
        /// <param name="id">提示内容在公共提示模板表里的ID （类似xx级：还差Y经验升级之类的提示）</param>
        /// <param name="paras">传入的参数</param>
        public MessageNotice(int id, params string[] paras)
        {
            msgid = id;
            detail = null;
            // Copies the arguments into a new array, so later changes to the caller's array do not
            // reach the notice; with no arguments, detail is an empty array rather than null.
            if (paras.Length > 0)
            {
                detail = new string[paras.Length];
                for (int i = 0; i < paras.Length; i++)
                {
                    detail[i] = paras[i];
                }
            }
            else
            {
                detail = new string[0];
            }
        }
    }
    /// <summary>
    /// 创建摄像机承伤特效数据模型
    /// </summary>
    public struct TipInjure
    {
        /// <summary>
        /// From, GetHitFX and GetHitEFX return these ids as bare literals, so a change here must be
        /// matched there; GetAudio also keys on ids 0 to 3.
        /// </summary>
        public const int Blood_Body = 0;
        public const int Blood_Head = 1;
        public const int Bump_Body = 2;
        public const int Bump_Head = 3;
        public const int Hit_Metal = 4;
        public const int Hit_Metal_Big = 5;
        public const int Hit_Metal_Shield = 6;
            
        public float dir;
        /// <summary>
        /// 对应EFX表中的ID
        /// </summary>
        public int hitEFX;

        public TipInjure(float dr, int efx)
        {
            this.dir = dr;
            this.hitEFX = efx;
        }
        /// <summary>
        /// 根据角色身上穿戴的装备，被击中的具体部位，设置正确的特效
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="data"></param>
        /// <param name="hitpart"></param>
        /// <returns></returns>
        public static TipInjure From(float dr, PlayerData data, int hitpart)
        {
            // Head hits (part 1) check slot 31 and choose Bump_Head or Blood_Head. Parts 2, 3 and
            // 5 check slot 32 and part 4 checks slot 33, each choosing Bump_Body or Blood_Body.
            // Any other part keeps the initial 0, which is Blood_Body.
            TipInjure tipInjure = new TipInjure(dr, 0);
            switch (hitpart)
            {
                case 1:
                    tipInjure.hitEFX = IsArmorDefense(data, 31) ? 3 : 1;
                    break;
                case 2:
                case 3:
                case 5:
                    tipInjure.hitEFX = IsArmorDefense(data, 32) ? 2 : 0;
                    break;
                case 4:
                    tipInjure.hitEFX = IsArmorDefense(data, 33) ? 2 : 0;
                    break;
            }
            return tipInjure;
        }

        /// <summary>
        /// Roles with a positive metal value skip armor checks: metal 1, 2 and 3 give Hit_Metal,
        /// Hit_Metal_Big and Hit_Metal_Shield, and any higher value falls back to Hit_Metal.
        /// Unknown roles or metal 0 use GetHitFX.
        /// </summary>
        public static int GetHitEFX(PlayerData data, int hitpart)
        {
            com.syvanex.data.Role role = CsRoleMgr.instance.GetRoleById(data.actorid);
            if (role != null && role.metal > 0)
            {
                switch (role.metal)
                {
                    case 1: return 4;
                    case 2: return 5;
                    case 3: return 6;
                    default: return 4;
                }
            }

            return GetHitFX(data, hitpart);
        }

        /// <summary>
        /// Differs from From on head hits. A dead target (hp 0 or less) always gets Blood_Head,
        /// while a living one gets Bump_Head with head armor and Blood_Body without; e.g. hp 50 and
        /// no helmet gives 0, while hp 0 gives 1. Unlisted parts give 0.
        /// </summary>
        public static int GetHitFX(PlayerData data, int hitpart)
        {
            switch (hitpart)
            {
                case 1:
                    return data.hp <= 0 ? 1 : (IsArmorDefense(data, 31) ? 3 : 0);
                case 2:
                case 3:
                case 5:
                    return IsArmorDefense(data, 32) ? 2 : 0;
                case 4:
                    return IsArmorDefense(data, 33) ? 2 : 0;
            }
            return 0;
        }

        /// <summary>
        /// 获得中弹音效id
        /// </summary>
        /// <param name="data">角色数据</param>
        /// <param name="efx">击中部位</param>
        /// <returns></returns>
        public static int GetAudio(PlayerData data, int efx)
        {
            // Effects 0 and 1 pick a sound by gender, and gender 0 takes the first id, e.g. efx 1
            // gives 103, otherwise 104. Bump effects 2 and 3 use one sound each. Metal effects 4
            // to 6, any other id or an unknown role give -1.
            com.syvanex.data.Role role = CsRoleMgr.instance.GetRoleById(data.actorid);
            if (role != null)
            {
                switch (efx)
                {
                    case 0:
                        return role.gender == 0 ? 105 : 107;
                    case 1:
                        return role.gender == 0 ? 103 : 104;
                    case 2:
                        return 108;
                    case 3:
                        return 106;
                }
            }
            return -1;
        }

        /// <summary>
        /// 是否穿戴盔甲
        /// </summary>
        /// <param name="data">角色数据</param>
        /// <param name="armorpos">穿着部位</param>
        /// <returns></returns>
        private static bool IsArmorDefense(PlayerData data, int armorpos)
        {
            // Counts as armored only when the target has armor points left and something is
            // equipped in the slot; e.g. ac 0 with a helmet still returns false.
            return data.ac > 0 && data.GetEquipID(armorpos) != -1;
        }
    }
}
