/*
 * Sets up a monster's attack hand from its challenge-monster record and changes how it captures
 * hits. When the owning player is aiming at a building, no ray test is done and a single hit on
 * that building's wall is returned instead.
 */
using System.Collections.Generic;
using UnityEngine;
using client;
using com.syvanex.data;
using com.syvanex.gclient;

public class AMonsterHand : ABaseHand
{
	protected client.data.PlayerData playerData;	
	/// <summary>
	/// The base sync runs first. Only when a challenge-monster record exists for the same id are
	/// speed, range, cone, fire timing and audio replaced and all_world set; otherwise the base
	/// values stay.
	/// </summary>
	protected override void Synch(int id)
	{
		base.Synch(id);
        com.syvanex.data.ChallengeMonster monsterData = GameData.instance.GetChallengeMonster(id);
        if (monsterData != null)
		{
            speed = monsterData.atkRate;
            range = monsterData.range;
            fanAngle = monsterData.fanAngle;
            fireDuration = monsterData.atkSpeed;
			all_world = true;
            takeAudio = AudioTools.FromAudio(monsterData.takeAudio, true);
            bodyAudio = AudioTools.FromAudio(monsterData.bodyAudio, true);
            fireAudio = AudioTools.FromAudio(monsterData.fireAudio, true);
		}
	}

    protected override Ray GetAimRay()
    {
        return new Ray(warrior.ViewPosition, warrior.trans.forward);
    }
	
    protected override List<TargetHit> CaptureHit(Ray ray, float maxRange, bool hitAudio = false)
    {
		// The player data is looked up lazily and cached. A null lookup is retried on the next
		// call.
		if (playerData == null)
		{
			playerData = DataPool.GetPlayerData(warrior.roleid);
		}
		if (playerData != null && PVE_Building.IsBuild(playerData.attackaim))
		{
			Util.ReleaseToPool(this.cachedTargetHits);
			Vector3 wall_pos = PVE_Building.Pos(warrior.roleid);
			// The wall distance is measured from the warrior's position, not along the ray, and
			// maxRange is not applied in this branch.
			float wall_dist  = Vector3.Distance(wall_pos, warrior.trans.position);
			this.cachedTargetHits.Add(new TargetHit(-5, wall_dist, 2, BeanConverter.toBean(Vector3.one), BeanConverter.toBean(wall_pos)));
			PVE_Building.HitWall(wall_pos + Vector3.up);
			return this.cachedTargetHits;
		}
		return base.CaptureHit(ray, maxRange, hitAudio);
    }
}
