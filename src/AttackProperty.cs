using UnityEngine;

using com.syvanex.data;

/// <summary>
/// 攻击属性
/// </summary>
public class AttackProperty
{
	/// <summary>
	/// 设置枪支姿势
	/// </summary>
	/// <param name="gunid">枪支id</param>
	/// <param name="bullet">子弹</param>
	/// <param name="pos">枪的位置，GameConst.EquipPos_MainGun设置为主枪，GameConst.EquipPos_VeriationGun为副枪</param>
	/// <param name="sd">距离</param>
	public void SetGun(int gunid, int bullet, int pos, float sd)
	{
		this.weaponid = gunid;
		this.ammoid = bullet;		
		this.equipPos = pos;
		
		this.penetration = AimAssistor.getPenetration(gunid, ammoid);
		this.effectiveRange = AimAssistor.getEffectiveRange(gunid, ammoid);
		this.maximumRange = AimAssistor.getMaxRange(gunid, ammoid);
		this.basicdamage = AimAssistor.getBasicDamage(gunid, ammoid);
		this.mindamage = AimAssistor.getMinDamage(gunid, ammoid);
		
		// Damage falls linearly from basic to minimum damage between the two ranges. Example:
		// ranges 10 and 30, damage 40 to 20, at 20 gives 30. At or beyond maximumRange damage is
		// left as it was.
		if (sd <= effectiveRange) {
			this.damage = this.basicdamage;
		} else if (sd < maximumRange) {
			this.damage = Mathf.Lerp (basicdamage, mindamage, (sd - effectiveRange) / (maximumRange - effectiveRange));
		}
	}
	
	/// <summary>
	/// 设置近战武器
	/// </summary>
	/// <param name="meleeid"></param>
	/// <param name="pos"></param>
	public void SetMelee (int meleeid, int pos) {
		this.weaponid = meleeid;
		this.ammoid = -1;		
		this.equipPos = pos;
		Melee melee = GameData.instance.GetMelee(meleeid);
		if (null != melee)
		{
			// With no melee data the range and damage fields keep their earlier values.
			this.effectiveRange = this.maximumRange = melee.range;
			this.damage = this.basicdamage = this.mindamage = melee.damag;
		}
	}
	
	/// <summary>
	/// 枪支id
	/// </summary>
    public int weaponid;
    /// <summary>
    /// 可用弹药id
    /// </summary>
    public int ammoid;
    /// <summary>
    /// 装备位置
    /// </summary>
    public int equipPos;
    /// <summary>
    /// 穿透
    /// </summary>
    public int penetration;
    /// <summary>
    /// 有效射击距离
    /// </summary>
    public float effectiveRange;
    /// <summary>
    /// 最大射击距离
    /// </summary>
    public float maximumRange;
    /// <summary>
    /// 基础伤害
    /// </summary>
    public float basicdamage;
    /// <summary>
    /// 最小伤害
    /// </summary>
    public float mindamage;
    /// <summary>
    /// 当前目标产生的伤害
    /// </summary>
    public float damage;
}
