/*
 * Tracks live projectiles in two static lists, one for first-person launches and one for
 * third-person ones. First-person entries keep serial -1 until Sign gives the first unsigned match
 * a serial, while Get finds third-person entries by id and serial. Close destroys still-unsigned
 * first-person projectiles, and Clear destroys everything and empties both lists.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class ProjectileLogger
{
	public ProjectileLogger()
	{
	}
	
	static readonly List<AProjectile> fpsprojectiles = new List<AProjectile>();
	static readonly List<AProjectile> tpsprojectiles = new List<AProjectile>();
	
	public static void Push(AProjectile projectile, bool isFps)
	{
		if (isFps)
		{
			fpsprojectiles.Add(projectile);
		}
		else
		{
			tpsprojectiles.Add(projectile);
		}
	}
	
	public static void Remove(AProjectile projectile)
	{
		// Removes from both lists, so callers need not know which one holds it.
		fpsprojectiles.Remove(projectile);
		tpsprojectiles.Remove(projectile);
		Object.Destroy(projectile.gameObject);
	}
	
	public static void Close()
	{
		for (int i = 0; i < fpsprojectiles.Count; ++i)
		{
			AProjectile pro = fpsprojectiles[i];
			// Close leaves the entries in the list; Unity's null check is true for destroyed
			// objects, so later passes skip them.
			if (pro != null && pro.serial == -1)
			{
				Object.Destroy(pro.gameObject);
			}
		}
	}
	
	public static AProjectile Get(int grenadid, int serial)
	{
		for (int i = 0; i < tpsprojectiles.Count; ++i)
		{
			AProjectile pro = tpsprojectiles[i];
			if (pro != null && pro.id == grenadid && pro.serial == serial)
			{
				return pro;
			}
		}
		return null;
	}
	
	public static void Sign(int grenadeid, int serial)
	{
		for (int i = 0; i < fpsprojectiles.Count; ++i)
		{
			AProjectile pro = fpsprojectiles[i];
			// With two unsigned projectiles of the same id, the one pushed first gets the serial.
			if (pro != null && pro.id == grenadeid && pro.serial == -1)
			{
				pro.serial = serial;
				break;
			}
		}
	}
	
	public static void Clear()
	{
		foreach (AProjectile item in fpsprojectiles)
		{
			if (item != null && item.gameObject != null)
			{
				// DestroyImmediate removes objects at once, before both lists are cleared, instead
				// of at frame end.
				Object.DestroyImmediate(item.gameObject);
			}
		}
		foreach (AProjectile item in tpsprojectiles)
		{
			if (item != null && item.gameObject != null)
			{
				Object.DestroyImmediate(item.gameObject);
			}
		}
		fpsprojectiles.Clear();
		tpsprojectiles.Clear();
	}
}
