/*
 * Constants and formulas for bot stats and combat behaviour. Rank, skill rank and team skill turn
 * into life, armor, reaction and accuracy, and those turn into timings, spread, damage, hit part
 * and burst settings. Halt and Part draw from UnityEngine.Random, so they can return different
 * results for the same input. Everything is static, and the integer results truncate toward zero.
 */
using System;

using UnityEngine;

public sealed class RobotConsts
{
	// 满血
	public const int HPFull = 100;
	
	// 没有装甲
	public const int ACFull = 0;
	
	// 最低难度
	public const int LevelMin = 1;

	// 最高难度
	public const int LevelMax = 4;
	
	// 最小等阶
	public const int RankMin = 1;
	
	// 最大等阶
	public const int RankMax = 100;

	// 生命：基础数值，等阶，技能加成，装甲加成，最小生命，最大生命
	public const int Lifebase = 80;
	public const int Liferankplus = 1;
	public const int Lifeskillplus = 5;
	public const int LifeTeamskillplus = 1;
	public const int Lifemin = 80;
	public const int Lifemax = 300;

	// 装甲：基础数值，等阶，技能加成，装甲技能加成，最小装甲，最大装甲
	public const int ACbase = 0;
	public const int ACrankplus = 1;
	public const int ACskillplus = 5;
	public const int ACTeamskillplus = 1;	
	public const int ACmin = 0;
	public const int ACmax = 100;
		
	// 反应：基础数值，最小反应，最大反应，等阶增修
	public const int Reactionbase = 500;
	public const int Reactionmin = 500;
	public const int Reactionmax = 2000;
	public const int Reactionrankplus = 15;
		
	// 准确：基础数值，最小准确，最大准确，等阶增修
	public const int Accuracybase = 500;
	public const int Accuracymin = 500;
	public const int Accuracymax = 2000;
	public const int Accuracyrankplus = 15;

	// 技能伤害增益
	public const float SkillDamagePlus = 0.02f;

	// 团队技能增伤
	public const float TeamDamagePlus = 0.01f;

	// 刀伤系数
	public const float DaggerDamagePlus = 0.1f;

	// 手雷伤系数
	public const float GrenadeDamagePlus = 0.1f;

	// 每点反应、准确的提升幅度
	private const float OneReaction = 0.0005f;
	private const float OneAccuracy = 0.0005f;

	// 生命(等阶，技能，团队技能)，装甲(等阶，技能，团队技能)
	public static int Life(int rank, int skillrank = 0, int teamskill = 0)
	{		
		// Example: rank 11, skill 2, team skill 3 gives (80 + 10 + 10) × (1 + 3 × 1 × 0.01) = 103.
		// The result is then clamped between Lifebase and Lifemax.
		int life = (int)((Lifebase + (rank - 1) * Liferankplus + skillrank * Lifeskillplus)
							* (1 + teamskill * LifeTeamskillplus * TeamDamagePlus));
		return Mathf.Clamp(life, Lifebase, Lifemax);
	}
	public static int AC(int rank, int skillrank = 0, int teamskill = 0)
	{
		// Same shape as Life, but with no clamp. For example, rank 21 with skill 1 gives (0 + 20 +
		// 5) × 1 = 25.
		return (int)((ACbase + (rank - 1) * ACrankplus + skillrank * ACskillplus)
						* (1 + teamskill * ACTeamskillplus * TeamDamagePlus));
	}
	
	// 反应(等阶)
	public static int Reaction(int rank)
	{
		// Rank 1 gives 500 and rank 100 gives 500 + 99 × 15 = 1985, inside Reactionmin to
		// Reactionmax. Accuracy follows the same line.
		return Reactionbase + (rank - 1) * Reactionrankplus;
	}
	
	// 准确(等阶)
	public static int Accuracy(int rank)
	{
		return Accuracybase + (rank - 1) * Accuracyrankplus;
	}
	
	// 转身(反应)
	public static float Veer(int reaction)
	{
		// Linear in reaction; for example, reaction 500 gives 60 + 75 = 135.
		return 60 + ((float)reaction) * 0.15f;
	}
	
	// 开枪时的停顿(反应)
	// 500~799：90%概率停顿0.1~0.3秒
	// 800~1099：70%概率停顿0.1~0.3秒
	// 1100~1399：50%概率停顿0.1~0.3秒
	// 1400~1699：30%概率停顿0.1~0.3秒
	// 1700~2000：20%概率停顿0.1~0.3秒
	public static float Halt(int reaction)
	{
		// Both numbers are drawn on every call: one decides whether to pause and the other sets
		// how long.
		float yes = UnityEngine.Random.Range(0f, 1f);
		float halt = UnityEngine.Random.Range(0.1f, 0.3f);
		if(reaction < 800)
		{
			return (yes < 0.9f) ? halt : 0f;
		}
		else if(reaction < 1100)
		{
			return (yes < 0.7f) ? halt : 0f;
		}
		else if(reaction < 1400)
		{
			return (yes < 0.5f) ? halt : 0f;
		}
		else if(reaction < 1700)
		{
			return (yes < 0.3f) ? halt : 0f;
		}
		else
		{
			return (yes < 0.2f) ? halt : 0f;
		}
	}

	// 注视偏转（观察到人的距离）
	// 最小值0.5，单位秒，每次+15/距离
	public static float Sightbias(float dis)
	{
		// Example: distance 10 gives 2.0. Very short distances push past the clamp; 0.5 gives
		// 30.5, which is clamped to 30.
		float bias = 0.5f + 15f / dis;
		return Mathf.Clamp(bias, 0.5f, 30f);
	}
	
	// 犹豫时间(反应)
	// 下限0.125秒，上限0.625秒
	public static float Hesitate(int reaction)
	{
		// Reaction 500 gives 0.125 + 0.5 × 0.75 = 0.5, and 2000 gives 0.125. Adjusttime(int) maps
		// accuracy the same way.
		return 0.125f + 0.5f * (1.0f - reaction * OneReaction);
	}
	
	// 开枪时的调整时间(准确)
	// 下限0.125秒，上限0.625秒
	public static float Adjusttime(int accuracy)
	{
		return 0.125f + 0.5f * (1.0f - accuracy * OneAccuracy);
	}
	
	// 开枪时的调整时间(准确，距离)
	public static float Adjusttime(float adjust, float dis)
	{
		// Below 15 units of distance the adjust time scales down, with a floor of 0.3; for
		// example, distance 6 gives a factor of 0.4.
		return adjust * Mathf.Clamp(dis / 15f, 0.3f, 1f);
	}	
	
	// 计算分布公差(角度基础，准确)
	public static float Distribute(float distbase, int accuracy)
	{
		// Accuracy 500 adds 1500 × 0.0005 × 4 = 3 to the base, and accuracy 2000 adds nothing.
		return distbase + (2000 - accuracy) * OneAccuracy * 4;
	}

	// 伤害(基础伤害，技能，团队技能)
	public static int GunDamage(float basic, int skillrank = 0, int teamrank = 0)
	{
		// Example: skill 5 and team rank 2 multiply the base by 1 + 0.10 + 0.02 = 1.12 before
		// truncating.
		return (int)(basic * (1 + skillrank * SkillDamagePlus + TeamDamagePlus * teamrank));
	}

	// 刀伤害
	public static int DaggerDamage(float basic, int skillrank = 0)
	{
		return (int)(basic * (1 + skillrank * DaggerDamagePlus));
	}

	// 手雷伤害
	public static int GrenadeDamage(float basic, int skillrank = 0)
	{
		return (int)(basic * (1 + skillrank * GrenadeDamagePlus));
	}
	
	// 命中位置(距离)
	// 概率1-头2-胸3-腹4-腿
	public static int Part(float dis)
	{
		// A single draw picks the body part. Legs (4) can only come back within 10 units, and
		// beyond 40 only head or chest are possible.
		float prob = UnityEngine.Random.Range(0f, 1f);
		if(dis <= 10f)
		{
			if(prob < 0.1f) return 1;
			if(prob < 0.5f) return 2;
			if(prob < 0.9f) return 3;
			return 4;
		}
		else if(dis <= 25f)
		{
			if(prob < 0.2f) return 1;
			if(prob < 0.6f) return 2;
			return 3;
		}
		else if(dis <= 40f)
		{
			if(prob < 0.3f) return 1;
			if(prob < 0.8f) return 2;
			return 3;
		}
		else
		{
			return prob < 0.4f ? 1 : 2;
		}
	}
	
	// 连射间隔(基础间隔，距离，准确)
	public static float FireGap(float gapbase, float dis, int accuracy)
	{
		// 准确每点缩小连射间隔的比率
		float ratio = (2000 - accuracy) * OneAccuracy * 0.2f;
		
		// 距离系数
		float speed = Mathf.Clamp(dis * TeamDamagePlus, 0.05f, 1f);
		
		// 返回实际的连射间隔
		return gapbase + speed * ratio;
	}
	
	// 连射数量(距离，准确)
	// 最小5发，最大30发
	public static int FireCount(float dis, int accuracy)
	{
		// Distances under 1 are raised to 1 to limit the count growth. Example: distance 10 and
		// accuracy 1000 give 5 + (int)(3 × 0.5) = 6 shots.
		if(dis < 1) dis = 1;
		float ratio = accuracy * OneAccuracy;
		return Mathf.Clamp(5 + (int)(30f / dis * ratio), 5, 30);
	}

	// 连射前的停顿(距离，准确)
	// 最小0.05秒，最大0.5秒
	public static float FireIdle(float dis, int accuracy)
	{
		// Example: distance 20 and accuracy 1000 give 20 × 0.025 × 1000 × 0.0005 = 0.25 seconds.
		return Mathf.Clamp(dis * 0.025f * (2000 - accuracy) * OneAccuracy, 0.05f, 0.5f);
	}
}
