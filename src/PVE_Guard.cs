/*
 * Collects monster, target and killer stats into a check message sent to the room server when
 * selected monsters die in a PVE round. RoundClear resets the kill counter and picks two kill
 * indices, one from 1 to 2 and one from 3 to 7. Send counts each valid kill and sends only on
 * those indices or for a final boss. The packet is a flat integer list in which fractional stats
 * are scaled by 100 and truncated, with zero padding up to fixed offsets. PVEGuardData is a
 * separate structured snapshot with a text form.
 */
using System.Collections.Generic;
using System.Text;
using com.syvanex.data;
using com.syvanex.gclient;
using UnityEngine;

public class PVEGuardData {
    public int monsterid;
    public int targetid;
    public int challengeMonsterId;

    public float runSpeed;
    public float atkRate;
    public float atkSpeed;
    public float range;
    public int fanAngle;
    public int cdTime;

    public Vector3 monster_pos;
    public Quaternion monster_quat;
    public Vector3 target_pos;
    public Quaternion target_quat;

    /// <summary>
    /// Copies the ids and stats, plus both warriors' world positions and rotations as they are at
    /// call time.
    /// </summary>
    public static PVEGuardData From(Warrior monster, Warrior target, ChallengeMonster state) {
        return new PVEGuardData() {
            monsterid = monster.roleid,
            targetid = target.roleid,
            challengeMonsterId = state.id,
            runSpeed = state.runSpeed,
            atkRate = state.atkRate,
            atkSpeed = state.atkSpeed,
            range = state.range,
            fanAngle = state.fanAngle,
            cdTime = state.cdTime,
            monster_pos = monster.trans.position,
            monster_quat = monster.trans.rotation,
            target_pos = target.trans.position,
            target_quat = target.trans.rotation,
        };
    }

    /// <summary>
    /// Appends each name and value pair with no separator between pairs, and converts vectors and
    /// rotations through BeanConverter.toBean.
    /// </summary>
    public override string ToString() {
        StringBuilder sb = new StringBuilder();
        sb.Append("monsterid=").Append(monsterid);
        sb.Append("targetid=").Append(targetid);
        sb.Append("modelid=").Append(challengeMonsterId);
        sb.Append("runSpeed=").Append(runSpeed);
        sb.Append("atkRate=").Append(atkRate);
        sb.Append("atkSpeed=").Append(atkSpeed);
        sb.Append("range=").Append(range);
        sb.Append("fanAngle=").Append(fanAngle);
        sb.Append("cdTime=").Append(cdTime);
        sb.Append("monster_pos=").Append(BeanConverter.toBean(monster_pos));
        sb.Append("monster_quat=").Append(BeanConverter.toBean(monster_quat));
        sb.Append("target_pos=").Append(BeanConverter.toBean(target_pos));
        sb.Append("target_quat=").Append(BeanConverter.toBean(target_quat));
        return sb.ToString();
    }
}

public static class PVEGuard {
    private static int Kills; 
    private static readonly HashSet<int> Guards = new HashSet<int>(); 

    public static void Clear() {
        Kills = 0; Guards.Clear();
    }

    public static void RoundClear() {
        Clear();
        Guards.Add(Random.Range(1, 3));
        Guards.Add(Random.Range(3, 8));
    }

    public static void Send(Warrior monster, MonsterState state, Warrior target, Warrior killer) {
        if (monster == null || state == null || state.monsterData == null) return;
        Kills ++;
        // For example, with Guards holding 2 and 5, the second and fifth counted kills are sent,
        // plus any monster whose finalBoss is 1 or more.
        if (state.monsterData.finalBoss < 1 && !Guards.Contains(Kills)) return;
        RoomServer.Instance.Send(From(monster, state.monsterData, target, killer));
    }

    /// <summary>
    /// Indices 0 to 14 hold the monster fields in a fixed order, so a runSpeed of 1.25 becomes 125.
    /// A target pads the list to index 20 and fills indices 20 to 22 with its roleid, speed and
    /// gravity, truncated without scaling. A killer pads to 25 and fills 25 to 27, and is left out
    /// when its roleid equals the target's.
    /// </summary>
    public static CsMonsterCheck From(Warrior monster, ChallengeMonster state, Warrior target, Warrior killer) {
        CsMonsterCheck packet = new CsMonsterCheck();
        packet.data.Add(monster.roleid);
        packet.data.Add((int) (monster.VelocityRun * 100));
        packet.data.Add(state.id);
        packet.data.Add((int) (state.runSpeed * 100));
        packet.data.Add((int) (state.atkRate * 100));
        packet.data.Add((int) (state.atkSpeed * 100));
        packet.data.Add((int) (state.range * 100));
        packet.data.Add(state.fanAngle);
        packet.data.Add(state.cdTime);
        packet.data.Add(state.veer);
        packet.data.Add((int) (state.idle_fire_front*100));
        packet.data.Add((int) (state.idle_fire_back*100));
        packet.data.Add((int) (state.seek_gap*100));
        packet.data.Add(state.skillId.Count>0?state.skillId[0]:0);
        packet.data.Add(state.skillRate.Count>0?state.skillRate[0]:0);
        // Placeholder that killer.roleid is compared against when there is no target.
        int target_id = -9999999;
        if (target != null) {
            for (int i = packet.data.Count; i < 20; ++i) { packet.data.Add(0); }

            packet.data.Add(target_id = target.roleid);
            packet.data.Add((int)target.VelocityRun);
            packet.data.Add((int)target.Gravity);
        }
        if (killer != null && killer.roleid != target_id) {
            for (int i = packet.data.Count; i < 25; ++i) { packet.data.Add(0); }

            packet.data.Add(killer.roleid);
            packet.data.Add((int) killer.VelocityRun);
            packet.data.Add((int) killer.Gravity);
        }
        return packet;
    }
}
