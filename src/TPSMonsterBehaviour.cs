/*
 * Monster behaviour that reports attacks and skill phases to the room server instead of applying
 * them locally, and plays hit and death effects through ALinkedEffects. Awake caches the
 * components that the later methods rely on. Nothing is sent when offline. Skill messages also
 * require the monster to be native to this client or in the middle of an active skill. While
 * enabled, the behaviour listens to ClientManager.Appear so the monster chases a warrior when its
 * stored attack aim appears.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.syvanex.gclient;
using client.data;

public class TPSMonsterBehaviour : TPSBehaviour 
{
    protected NavMeshObstacle navMeshObstacle;
    protected ALinkedEffects effects;
    public SyncMonsterPosToServer syncMonsterPosToServer { get; private set; }
    public MonsterState monsterState { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        syncMonsterPosToServer = GetComponent<SyncMonsterPosToServer>();
        monsterState = GetComponent<MonsterState>();
        navMeshObstacle = GetComponent<NavMeshObstacle>();
        // The obstacle starts disabled, and EnableComponents(false) turns it off again.
        navMeshObstacle.enabled = false;
        effects = GetComponent<ALinkedEffects>();
        navMeshAgent.acceleration = 20f;
    }

    public override void Shoot(Vector3 from, Vector3 dir, List<TargetHit> targets, int specialAtkType = 0)
    {
        // Observers send nothing; otherwise the hit list is reduced to target ids and sent with a
        // zero destination.
        if (client.DataPool.IsObserver) return;
        if (!Status.online) return;
        List<int> t_targetids = new List<int>();
        foreach (TargetHit th in targets)
        {
            t_targetids.Add(th.targetid);
        }
        // Each attack takes a fresh index from ApplyAttackIndex for this roleid.
        CsMonsterAttack attack = new CsMonsterAttack(warrior.roleid, BeanConverter.toBean(from), BeanConverter.toBean(Quaternion.Euler(dir)),
            t_targetids, Consts.Vec3ZeroBean, client.DataPool.ApplyAttackIndex(warrior.roleid), -1);
        RoomServer.Instance.Send(attack);
        return;
    }

    public override void SkillReady(int skillid,Vector3 from, Vector3 dir)
    {
        if (!Status.online) return;
        if (ClientManager.IsNativeMonster(warrior.roleid) || monsterState.ActiveSkilling)
        {
            // The value -5 is sent as the aim when this monster has no PlayerData; otherwise its
            // stored attackaim is sent.
            int aim = -5;
            PlayerData pd = client.DataPool.GetPlayerData(warrior.roleid);
            if (pd != null)
            {
                aim = pd.attackaim;
            }
            MonsterSkillStart start = new MonsterSkillStart(warrior.roleid, BeanConverter.toBean(from), BeanConverter.toBean(Quaternion.Euler(dir)), aim, skillid);
            RoomServer.Instance.Send(start);
            return;
        }
    }

    public override void SkillFire(int skillid, Vector3 from, Vector3 dir, List<int> targetids, Vector3 dest)
    {
        if (!Status.online) return;
        if (ClientManager.IsNativeMonster(warrior.roleid) || monsterState.ActiveSkilling)
        {
            // Unlike Shoot, this passes -1 where Shoot passes an attack index, and forwards the
            // skill id and destination.
            RoomServer.Instance.Send(new CsMonsterAttack(warrior.roleid, BeanConverter.toBean(from), BeanConverter.toBean(Quaternion.Euler(dir)), targetids, BeanConverter.toBean(dest), -1, skillid));
            return;
        }
    }

    public override void EnableComponents(bool enable)
    {
        warrior.enabled = enable;
        // The agent is stopped before it is disabled, and only if it was running.
        if (navMeshAgent.enabled && !enable) navMeshAgent.Stop();
        navMeshAgent.enabled = enable;
        monsterState.enabled = enable;
        // Position sync runs only when enabling, online and the monster is native to this client,
        // so remote monsters never send positions from here.
        syncMonsterPosToServer.enabled = enable && Status.online && ClientManager.IsNativeMonster(warrior.roleid);
        if (!enable) navMeshObstacle.enabled = false;
        if (locomation)
        {
            if (enable)
            {
                locomation.enabled = true;
                // The locomotion is switched on first and then reset, so it starts fresh after
                // being disabled.
                locomation.Reset();
            }
            else
            {
                locomation.enabled = false;
            }
        }
        if (lod)
        {
            lod.enabled = enable;
        }
    }

    public override void OnHurt(int attacker, Vector3 dir, TargetDamage damage)
    {
        base.OnHurt(attacker, dir, damage);
        Show(ALinkedEffects.Type.Hit);
        AudioTools.PlayAudio(monsterState.HitAudioId, warrior.trans.position, 0.85f, false);
    }
    public override void OnKilled(int attacker, int killtype)
    {
        if (ClientManager.IsNativeMonster(warrior.roleid))
        {
            // Only a native monster reports its kill through PVEGuard, and it does so before the
            // base kill logic runs.
            PVEGuard.Send(warrior, monsterState, monsterState.target, ClientManager.GetPlayer(attacker));
        }
        base.OnKilled(attacker, killtype);
        Show(ALinkedEffects.Type.Dead);
    }
    public void Show(ALinkedEffects.Type type)
    {
        // Effects are scaled by monsterState.actor_scale; a monster without ALinkedEffects shows
        // nothing.
        if (effects != null)
            effects.Show(type, true, monsterState.actor_scale, ALinkedEffects.Type.None);
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        // This subscription is paired with the removal in OnDisable, so disabled monsters stop
        // receiving Appear events.
        ClientManager.Appear += OnTargetAppear;
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        ClientManager.Appear -= OnTargetAppear;
    }
    private void OnTargetAppear(Warrior target)
    {
        if (warrior == null)
        {
            return;
        }
        PlayerData pd = client.DataPool.GetPlayerData(warrior.roleid);
        if (pd != null)
        {
            // The monster chases only when the appearing warrior is the one its PlayerData marks
            // as the attack aim.
            if (pd.attackaim == target.roleid)
            {
                monsterState.Chase(target, target.trans.position);
            }

        }
    }
}
