using UnityEngine;

public static class AAmmo
{
	private const int PhysicLayer = 3153921; //layer mask

	public static void Trigger(float distance, Vector3 org, Vector3 dir, Vector3 firePoint,
		bool isHero, com.syvanex.data.Ammo ammo)
	{
		RaycastHit hitInfo;
		int mask = client.DataPool.IsHideSeek ? 1048833 : 1048577;
		if (Physics.Raycast(org, dir, out hitInfo, distance, mask))
		{
			// 80 is compared against a squared distance, so holes from other shooters appear only
			// within about 8.9 units of the player.
			if (isHero || InHeroVision(80, hitInfo.point))
			{
				SpawnBulletHole(hitInfo, dir, ammo);
			}
		}
		// Only other players' shots draw a tracer here; the default end point is 25 units along
		// the aim direction.
		if (!isHero)
		{
			Vector3 des = org + dir * 25f;
			// hitInfo stays default when the raycast misses, so a null collider means nothing was
			// hit.
			if (hitInfo.collider != null)
			{
				float angle = Vector3.Angle(dir, hitInfo.point - firePoint);
				// The hit point replaces the default end only when it lies more than 90 degrees
				// off the aim direction as seen from the muzzle.
				if (angle > 90)
				{
					des = hitInfo.point;
				}
			}
			string fx_trail = ammo.fx_trail;
			GameObject bullet = ACache.GetPrototype(fx_trail);
			if (bullet == null)
			{
				return;
			}
			GameObject go = Spawner.Create(bullet);
			AAmmoTrail t = go.GetComponent<AAmmoTrail>();
			t.Trigger(firePoint, des, 200);
		}
	}

	/// <summary>
	/// Returns false when there is no local player, so no bullet hole is placed.
	/// </summary>
	private static bool InHeroVision(float sqrDistance, Vector3 hitPoint)
	{
		Warrior hero = ClientManager.GetUser();
		if (hero == null)
		{
			return false;
		}
		Transform t = hero.trans;
		return (t.position - hitPoint).sqrMagnitude <= sqrDistance;
	}

	private static void SpawnBulletHole(RaycastHit hitInfo, Vector3 dir, com.syvanex.data.Ammo ammo)
	{
		GameObject holePrototype = ACache.GetPrototype("BulletHole");
		GameObject hole = Spawner.Create(holePrototype);
		hole.transform.localPosition = hitInfo.point;
		hole.transform.localRotation = Quaternion.LookRotation(-hitInfo.normal);
		
		HitFX(ammo.fx_hit, hitInfo.point, dir);
	}
	
	public static float TriggerParabolic(Ray ray, Vector3 firepoint, com.syvanex.data.Ammo ammo, float range, float speed, bool tp = false)
	{	
		if(tp)
		{
			// Moves the ray start 1 unit forward along its direction before the cast.
			ray.origin = ray.GetPoint(1f);
		}
		
		Vector3 des = ray.GetPoint(range);

		RaycastHit hitInfo;
		if (Physics.Raycast(ray, out hitInfo, range, AAmmo.PhysicLayer))
		{
			des = hitInfo.point;
		}
		
		if(!string.IsNullOrEmpty(ammo.fx_trail))
		{
			GameObject bullet = ACache.GetPrototype(ammo.fx_trail);
			if(bullet != null)
			{
				GameObject go = Spawner.Create(bullet);
				AAmmoTrail t = go.GetComponent<AAmmoTrail>();
				t.Trigger(firepoint, des, speed);
			}
			else
			{
				// On a cache miss the trail loads asynchronously; the callback reserves a pool of
				// 8 and fires with the captured end point.
				Level.Instance.LoadDynamicAssets(ammo.fx_trail, delegate(BundleItem item) {
					GameObject go = item.getResource<GameObject>();
					Spawner.Reserve(go, 8, false, 8);
					
					GameObject go2 = Spawner.Create(go);
					AAmmoTrail t = go2.GetComponent<AAmmoTrail>();
					t.Trigger(firepoint, des, speed);
				});
			}
		}

		// Flight time capped at 0.3 s, matching AAmmoTrail.TrailTime; for example 120 units at
		// speed 200 gives 0.6, returned as 0.3.
		return Mathf.Min(Vector3.Distance(des, firepoint)/speed, 0.3f);
	}
	
	public static void Hit(Ray ray, string fx_hit,float range)
	{
		RaycastHit hitInfo;
		if(Physics.Raycast(ray, out hitInfo, range, 1048577))
		{
			HitFX(fx_hit, hitInfo.point, ray.direction);
		}
	}
	
	public static void HitFX(string fx_hit, Vector3 des, Vector3 dir)
	{
		if(!string.IsNullOrEmpty(fx_hit))
		{
			GameObject bullethit = ACache.GetPrototype(fx_hit);
			if(bullethit != null)
			{
				GameObject hit = Spawner.Create(bullethit);
				hit.transform.localPosition = des;
				hit.transform.localRotation = Quaternion.LookRotation(dir);
			}
			else
			{
				// Same asynchronous fallback as the trail, with a pool of 5 hit effects.
				Level.Instance.LoadDynamicAssets(fx_hit, delegate(BundleItem item) {
					GameObject go = item.getResource<GameObject>();
					Spawner.Reserve(go, 5, false, 5);
					GameObject go2 = Spawner.Create(go);
					go2.transform.localPosition = des;
					go2.transform.localRotation = Quaternion.LookRotation(dir);
				});
			}
		}
	}
}
