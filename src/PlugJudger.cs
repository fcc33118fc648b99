/*
 * Holds range and penetration constants and checks whether a shot from one point along a direction
 * plausibly points at an end point, logging each rejection.
 */
using UnityEngine;

public static class PlugJudger 
{
	public const int MaximumGun = 150;
	public const int EffectiveGun = 100;
	public const int PenetrationGun = 6;

	public const int MaximumPlus = 10;
	public const int EffectivePlus = 10;
	public const int PenetrationPlus = 3;
	public const int Radius = 3;
    public const int Range = 160;
	
	public static bool CanShoot(Vector3 from, Vector3 dir, Vector3 end)
	{
		Vector3 range = end - from;
		// Targets closer than 0.3 units are rejected.
		if (range.magnitude < 0.3f)
		{
			Debug.LogError(string.Format("Abnormal-Dis({0})", range.magnitude));
			return false;
		}
		
		float angle = Vector3.Angle(dir, range);
		
		// Vector3.Angle gives degrees, so 10 passes and 12 fails.
		if (angle > 10)
		{
			Debug.LogError(string.Format("Plug-In: ShotAngle({0} > 10)", angle));
			return false;
		}
		Debug.Log(string.Format("ShotAngle={0}", angle));
		return true;
	}

}
