/*
 * Drives one monster's client-side behaviour. On enable it loads the monster's config from its
 * player data and GameData and builds its skill components. It then either chases a target warrior
 * or patrols toward a building or the human centre. Chasing runs ChaseBehavior, SeekBehavior and
 * AttackBehavior together, and they share the target, the adjusting, firing and attacking flags
 * and the current skill. Each loop ends itself when a newer start bumps its index counter.
 * SetDestination and Stop each turn off one of the NavMeshAgent and NavMeshObstacle before turning
 * on the other, and a finished skill restarts the skill cooldown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.gclient;

public class MonsterState : MonoBehaviour
{
    private Warrior warrior;

    private NavMeshAgent navMeshAgent;
	private NavMeshObstacle navMeshObstacle;

    public Warrior target { get; private set; }
    public ChallengeMonster monsterData { get; private set; }

    /// <summary>
    /// Fallbacks when no config is loaded are scale 1, turn speed 180 and hit audio 0.
    /// </summary>
    public float actor_scale { get { return monsterData != null ? monsterData.actor_scale : 1; } }
    public float veer_speed { get { return monsterData != null ? monsterData.veer : 180; } }
    public int HitAudioId { get { return monsterData != null ? monsterData.hitAudio : 0; } }

    // skill adapter
    public bool ActiveSkilling { get; private set; }
    /// <summary>
    /// Skill components in config order; skillRate is a parallel list of cumulative roll
    /// thresholds, one entry per entry of skills.
    /// </summary>
    private readonly List<PVESkillBase> skills = new List<PVESkillBase>();
    private readonly List<int> skillRate = new List<int>();
    /// <summary>
    /// The skill between SkillReady and SkillFireFinish; while it is set, SetDestination does
    /// nothing and the seek and attack loops leave movement alone.
    /// </summary>
    private PVESkillBase skilling;
    /// <summary>
    /// Time.time before which RandSkill won't start a skill; OnHurt can set it far in the past to
    /// clear the wait.
    /// </summary>
    private float skillActivateTime;

    /// <summary>
    /// Optional; every use is null-checked.
    /// </summary>
    private ALinkedEffects effects;
    private float voiceAcivateTime;

    /// <summary>
    /// Damage summed toward triggerByHarm, which stays int.MaxValue unless a speed-up skill
    /// supplies a threshold.
    /// </summary>
    private int hpharmvalue;
    private int triggerByHarm = int.MaxValue;
    private bool armor_broken;

    private MatHolder matHolder;

	/// <summary>
	/// Stays true only when the monster's one skill is a blast with rate of at least 100;
	/// AttackBuilding then uses skills[0] instead of the weapon.
	/// </summary>
	private bool self_bombed;
	/// <summary>
	/// The index fields are generation counters: each coroutine captures its own ++value and loops
	/// only while it still matches, so bumping one ends older copies at their next check.
	/// </summary>
	private int chaseIndex;
    private bool adjusting;
	private int attackIndex;
	private bool attacking;
    private bool firing;
	private int seekIndex;
	private int speedupIndex;

    /// <summary>
    /// Height band (y / 2, truncated) of the last destination; int.MaxValue means none recorded.
    /// </summary>
    private int prevYLayer = int.MaxValue;

    void Awake()
    {
        warrior = GetComponent<Warrior>();
		navMeshAgent = GetComponent<NavMeshAgent>();
		navMeshObstacle = GetComponent<NavMeshObstacle>();
        navMeshObstacle.carving = false;
        effects = GetComponent<ALinkedEffects>();
        matHolder = GetComponent<MatHolder>();
    }

    void OnEnable()
    {
        client.data.PlayerData dat = client.DataPool.GetPlayerData(warrior.roleid);
        monsterData = GameData.instance.GetChallengeMonster(dat.monsterid);

        // seek_gap is a wait in SeekBehavior and is raised to at least 1 second.
        if (monsterData.seek_gap < 1) monsterData.seek_gap = 1;

        // Resetting the voice timer lets this first Voice call play at once when voiceCD is above
        // 2.
        voiceAcivateTime = 0f; 
        Voice();
        // With no shield HP the armor counts as broken from the start, so OnHurt never breaks it.
        armor_broken = monsterData.shieldHP < 1;

        // skill    
        skills.Clear();
        skillRate.Clear();
        // Set before the cdTime clamps below, so the first wait uses the configured cdTime while
        // later waits, set in SkillFireFinish, use the clamped one.
        skillActivateTime = Time.time + monsterData.cdTime;
        if (monsterData.skillId.Count > 0)
        {
            if (monsterData.cdTime < 2) monsterData.cdTime = 2;

            int fireGap = 0;
            for (int i = 0; i < monsterData.skillId.Count; ++i)
            {
                MonsterSkill st = GameData.instance.GetMonsterSkill(monsterData.skillId[i]);
                if (st == null) continue;

                PVESkillBase sk = null;
                // Types without a case leave sk null and are skipped, adding no rate entry.
                switch (st.type)
                {
                    case 1:
                        // Reuses an existing component of the type so re-enabling doesn't add a
                        // second one.
                        sk = gameObject.GetComponent<PVESkillRapid>();
                        if (sk == null) sk = gameObject.AddComponent<PVESkillRapid>();
                        break;
                    case 2:
                        sk = gameObject.GetComponent<PVESkillMissile>();
                        if (sk == null) sk = gameObject.AddComponent<PVESkillMissile>();
                        break;
                    case 3:
                        sk = gameObject.GetComponent<PVESkillLaser>();
                        if (sk == null) sk = gameObject.AddComponent<PVESkillLaser>();
                        break;
                    case 4:
                        self_bombed = true;
                        sk = gameObject.GetComponent<PVESkillBlast>();
                        if (sk == null) sk = gameObject.AddComponent<PVESkillBlast>();
                        break;
                    case 8:
                        sk = gameObject.GetComponent<PVESkillSpeedUp>();
                        if (sk == null) sk = gameObject.AddComponent<PVESkillSpeedUp>();
                        // A speed-up skill sets the damage threshold used by OnHurt and raises
                        // cdTime to its time + 1 when cdTime is shorter.
                        SkillSpeedUp suSkill = GameData.instance.GetSkillSpeedUp(st.Id);
                        if (suSkill != null)
                        {
                            triggerByHarm = suSkill.triggerByHarm;
                            if (monsterData.cdTime < suSkill.time) 
                                monsterData.cdTime = suSkill.time + 1;
                        }
                        break;
                    case 9:
                        sk = gameObject.GetComponent<PVESkillShoot>();
                        if (sk == null) sk = gameObject.AddComponent<PVESkillShoot>();
                        break;
                }
                if (sk != null)
                {
                    // fireGap is a running total, so each entry is the threshold up to and
                    // including this skill.
                    fireGap += monsterData.skillRate[i];
                    // With rates 30 and 20 the list becomes [30, 50].
                    skillRate.Add(fireGap);
                    sk.Init(this, st);             
                    skills.Add(sk);

                    // Skills stay disabled until SkillReady enables the chosen one.
                    sk.enabled = false;
                    sk.ReadyFinish = SkillReadyFinish;
                    sk.FireFinish = SkillFireFinish;
                }
            }

            // Self-bombing is kept only when the blast is the sole skill with rate of at least
            // 100.
            if (self_bombed) self_bombed = OnlySkill;
        }
        else
        {
            self_bombed = false;
        }

        // Endless mode with the wall standing limits the agent to walkable mask 7; OnWallBroken
        // later opens every area.
        if (client.DataPool.IsEndless && !PVE_Building.Wall_broken) // 无尽模式
            warrior.navMeshAgent.walkableMask = 7;
        else
            warrior.navMeshAgent.walkableMask = int.MaxValue;

        // A target set by Chase before enabling is kept; otherwise the one named by attackaim is
        // looked up.
        if (target == null)
            target = ClientManager.GetPlayer(dat.attackaim);

        if (target == null)
        {
            Patrol(dat.attackaim);
        }
        else
        {
            // Stopping first ensures only one ChaseBehavior chain runs.
            StopAllCoroutines();
            StartCoroutine(ChaseBehavior());
        }

        if (effects != null)
            effects.Show(ALinkedEffects.Type.Buff, true, actor_scale);

        // Paired with the removals in OnDisable so a re-enabled monster doesn't get each event
        // twice.
        warrior.HurtEvent += OnHurt;
        PVE_Building.WallBroken += OnWallBroken;
    }

    void OnDisable()
    {
        // Clears all coroutines and resets the shared flags so a later OnEnable starts from a
        // known state.
        StopAllCoroutines();

        target = null;  
        attacking = false;
        adjusting = false;
        firing = false;

        navMeshObstacle.enabled = false;

        skilling = null;
        ActiveSkilling = false;
        for (int i = 0; i < skills.Count; ++i)
        {
            skills[i].enabled = false;
            // Detaching the callbacks means a skill finishing after disable can't reach
            // SkillReadyFinish or SkillFireFinish through these fields.
            skills[i].ReadyFinish = null;
            skills[i].FireFinish = null;
        }

        if (effects != null)
            effects.Close();

        if (matHolder != null)
            matHolder.Recover();

        warrior.HurtEvent -= OnHurt;
        PVE_Building.WallBroken -= OnWallBroken;
    }

    /// <summary>
    /// Sets a new target and restarts chasing; if the component is disabled, enabling it runs
    /// OnEnable, which finds the target and starts ChaseBehavior itself.
    /// </summary>
    public void Chase(Warrior aim, Vector3 pos)
    {
        if (warrior == aim) return;

        target = aim;

        if (!enabled)
            enabled = true;
        else
        {
			StopAllCoroutines();
			StartCoroutine(ChaseBehavior());
        }
    }

    /// <summary>
    /// Corrects drift from a server position: when the monster is farther from pos than 1.5 sync
    /// intervals of running, it is moved there and re-pathed. Example: VelocityRun 4 and FreqSync
    /// 0.5 give a 3-unit limit.
    /// </summary>
    public void Sync(Vector3 pos)
    {
        if (target != null)
        {
            float distance = Vector3.Distance(warrior.trans.position, pos);
            if (distance > warrior.VelocityRun * SyncMonsterPosToServer.FreqSync * 1.5f)
            {
                // The agent is turned off before the transform moves so it doesn't override the
                // new position; SetDestination turns it back on.
                if (navMeshAgent.enabled)
                {
                    navMeshAgent.Stop();
                    navMeshAgent.ResetPath();
                    navMeshAgent.enabled = false;
                }

                warrior.trans.position = pos;

                SetDestination(target.trans.position);
            }
        }
    }

    /// <summary>
    /// Used when there is no target: a building aim sends the monster to its building spot and
    /// starts AttackBuilding, anything else walks to the human centre.
    /// </summary>
    public void Patrol(int attackaim)
    {
        navMeshAgent.stoppingDistance = 1f;
        navMeshAgent.speed = warrior.VelocityRun;

        StopAllCoroutines();
        if (PVE_Building.IsBuild(attackaim))
        {
            // Stops 1.5 units from the building point, or the agent radius if that is larger.
            navMeshAgent.stoppingDistance = Mathf.Max(navMeshAgent.radius, 1.5f);

            SetDestination(PVE_Building.Pos(warrior.roleid));
            StartCoroutine(AttackBuilding());
        }
        else
			SetDestination(Level.Instance.HumanCenterPos);
    }

    private IEnumerator ChaseBehavior()
    {
        // Waits for a living target, then starts seeking and attacking and, every chase interval,
        // halts for adjust_time unless firing or using a skill.
        while (target == null || !target.alive)
            yield return new WaitForSeconds(0.2f);

        // Taking a fresh chaseIndex ends any older ChaseBehavior loop.
        int tmpIndex = ++chaseIndex;
        navMeshAgent.stoppingDistance = 1f + navMeshAgent.radius;
        navMeshAgent.speed = warrior.VelocityRun;

        StartCoroutine(SeekBehavior());
        StartCoroutine(AttackBehavior());

        while (tmpIndex == chaseIndex)
        {
            // The interval varies per monster, since (|roleid| % 11 - 5) / 5 lies in -1..1.
            // Example: roleid 23, chase_time 3 and chase_float 0.5 give 3 + (-0.8 × 0.5) = 2.6 s.
            yield return new WaitForSeconds(monsterData.chase_time + ((Mathf.Abs(warrior.roleid) % 11) - 5) / 5f * monsterData.chase_float);
            if (tmpIndex == chaseIndex && monsterData.adjust_time > 0 && !firing && skilling == null)
            {
                // adjusting makes AttackBehavior and SeekBehavior skip their work while the
                // monster stands still.
                adjusting = true;
                Stop();
                yield return new WaitForSeconds(monsterData.adjust_time);
                adjusting = false;
                // Conditions are checked again because a skill, a shot or a newer chase may have
                // started during the pause.
                if (tmpIndex == chaseIndex && !firing && skilling == null)
                    SetDestination(target.trans.position);
            }
        }
    }

    /// <summary>
    /// Switches from agent to obstacle so other agents steer around the standing monster.
    /// </summary>
    public void Stop()
    {
        if (navMeshAgent.enabled)
        {
			navMeshAgent.Stop();
			navMeshAgent.ResetPath();
            navMeshAgent.enabled = false;
        }
		navMeshObstacle.enabled = true;
    }

	/// <summary>
	/// Points the agent at pos, optionally leading a moving target by predicted seconds.
	/// </summary>
	public void SetDestination(Vector3 pos, float predicted = 0)
    {
        if (skilling != null)
        {
            prevYLayer = int.MaxValue;
            return;
        }

        // Heights are bucketed into 2-unit bands; y 5.3 gives band 2.
        int layer = (int)(pos.y / 2f);
        int myLayer = (int)(warrior.trans.position.y / 2f);

        if (navMeshObstacle.enabled)
        {
            navMeshObstacle.enabled = false;
        }
        if (!navMeshAgent.enabled) 
        { 
            navMeshAgent.enabled = true; 
        }
        else
        {
            // While the monster is in a different band from a target whose band hasn't changed, an
            // existing path with more than 5 units left is kept instead of recomputed.
            if (layer == prevYLayer && myLayer != prevYLayer && navMeshAgent.hasPath && navMeshAgent.remainingDistance > 5f)
                return;
        }

        prevYLayer = layer;

        Vector3 spd = target != null ? target.Speed : Vector3.zero;
        // Leading: a ray along the target's velocity that hits within speed × predicted gives the
        // hit point; otherwise ground within 1.4 units below the target's position one second
        // ahead allows pos + velocity × predicted; otherwise pos is used.
        if (predicted > 0 && !spd.Equals(Vector3.zero))
        {
            RaycastHit hit;
            if (Physics.Raycast(target.trans.position + Vector3.up, spd, out hit, spd.magnitude * predicted, 1048577))                
            {
                navMeshAgent.SetDestination(hit.point);
            }
            else if (Physics.Raycast(target.trans.position + Vector3.up + spd, Vector3.down, out hit, 1.4f, 1048577))
            {
                navMeshAgent.SetDestination(pos + spd * predicted);           
            }
            else
            {
                navMeshAgent.SetDestination(pos);
            }

        }
        else
        {
            navMeshAgent.SetDestination(pos);
        }
	}

    /// <summary>
    /// Starts the skill with this id from outside; it is ignored while disabled or mid-skill, and
    /// it leaves ActiveSkilling false, unlike TrySkill.
    /// </summary>
    public void SkillStart(int skillid)
    {
        if (!enabled) return;
        if (skilling != null) return;

        for (int i = 0; i < skills.Count; ++i)
            if (skills[i].skillid == skillid)
            {
                ActiveSkilling = false;
                SkillReady(skills[i]);
                break;
            }
    }

    /// <summary>
    /// Plays a random voice clip at most once per voiceCD seconds; a voiceCD of 2 or less turns
    /// voices off.
    /// </summary>
    public void Voice()
    {
        if (monsterData.voiceCD <= 2) return;
        if (Time.time <= voiceAcivateTime) return;
        voiceAcivateTime = Time.time + monsterData.voiceCD;

        if (monsterData.voice.Count > 0)
            AudioTools.PlayAudio(monsterData.voice[UnityEngine.Random.Range(0, monsterData.voice.Count)], false, false);
    }

    public void SpeedUp(float speed, float duration)
    {
        if (!warrior.alive) return;
        StartCoroutine(SpeedUpBuff(speed, duration));
    }

    /// <summary>
    /// Counts damage toward the speed-up trigger and breaks the armor once HP falls to hpBase -
    /// shieldHP. Example: triggerByHarm 500 and hits of 300 and 250 give 550, so 50 carries over
    /// and the cooldown is cleared.
    /// </summary>
    private void OnHurt(int attacker, UnityEngine.Vector3 dir, TargetDamage damage)
    {
        hpharmvalue += Mathf.Abs((int)damage.hpdamage);
        if (hpharmvalue >= triggerByHarm)
        {
            hpharmvalue -= triggerByHarm;
            // A very negative time makes RandSkill's cooldown check pass at once.
            skillActivateTime = -int.MaxValue;
        }

        // Example: hpBase 1000 and shieldHP 200 break the armor at 800 HP or below.
        if (!armor_broken && warrior.hp <= monsterData.hpBase - monsterData.shieldHP)
        {
            armor_broken = true;
            warrior.CloseArmor();
            AudioTools.PlayAudio(1055, warrior.trans.position, 1f, false);

            if (effects != null)
                effects.Show(ALinkedEffects.Type.Gash, true, actor_scale);
        }
    }

    private void OnWallBroken()
    {
        // In endless mode a monster with no target gets every walk area back and is sent to Patrol
        // with attackaim -5.
        if (target == null && client.DataPool.IsEndless) // 爬墙，打建筑
        {
            warrior.navMeshAgent.walkableMask = int.MaxValue;
            Patrol(-5);
        }
    }

    // attack
    private IEnumerator AttackBehavior()
    {
        // Each pass tries a skill, else fires while the weapon is idle and in range, then waits
        // gap seconds: 1 with no attempt, 0.5 when nothing fired, 0.1 after a shot.
        if (target == null || !target.alive)
        {
            attacking = false;
            yield break;
        }

        attacking = true;

        SetDestination(target.trans.position);
        // ApplyAttack is reported true for each shot and false before the loop and after each
        // shot.
        client.DataPool.ApplyAttack(warrior.roleid, false);

        int tmpIndex = ++attackIndex;
        while (target != null && tmpIndex == attackIndex)
        {
            firing = false;

            float gap = 1;
            if (!adjusting)
            {
                bool ret = RandSkill();
                if (!ret)
                {
                    if (monsterData.damage > 0)
                    {
                        gap = 0.5f;
                        AWeapon weapon = warrior.weapon;
                        Vector3 dir = target.trans.position - warrior.trans.position;
                        while (tmpIndex == attackIndex && weapon != null && weapon.IsIdle() && dir.magnitude < weapon.Range)
                        {
                            firing = true;
                            client.DataPool.ApplyAttack(warrior.roleid, true);
                            // Monsters with moveAttack below 1 stand still to shoot.
                            if (monsterData.moveAttack < 1) Stop();

                            dir.y = 0;
                            warrior.trans.rotation = Quaternion.LookRotation(dir);
                            if (monsterData.idle_fire_front > 0)
                                yield return new WaitForSeconds(monsterData.idle_fire_front);
                            weapon.Attack(null);

                            int fireIndex = weapon.fireIndex;
                            if (effects != null)
                                effects.Show(fireIndex < 2 ? ALinkedEffects.Type.Fire : ALinkedEffects.Type.Fire02, true, actor_scale);

                            yield return new WaitForSeconds(weapon.FireTime + monsterData.idle_fire_back);   

                            dir = target.trans.position - warrior.trans.position;

                            if (effects != null)
                            {
                                effects.Show(ALinkedEffects.Type.Fire, false);
                                effects.Show(ALinkedEffects.Type.Fire02, false);
                            }

                            client.DataPool.ApplyAttack(warrior.roleid, false);

                            firing = false;

                            if (target == null || !target.alive) 
                            {
                                attacking = false;
                                yield break;
                            }

                            gap = 0.1f;
                            // Once the cooldown has passed, the burst ends after 0.2 s so the next
                            // pass can roll a skill.
                            if (Time.time > skillActivateTime)
                            {
                                yield return new WaitForSeconds(0.2f);
                                break;
                            }
                        }
                    }
                }
            }

            yield return new WaitForSeconds(gap);
        }

        attacking = false;
    }

    // find
    private IEnumerator SeekBehavior()
    {
        // Every seek_gap seconds, cut short for moving attackers that reach their stopping
        // distance, this re-paths toward the target and restarts AttackBehavior if it has ended.
        int tmpIndex = ++seekIndex;
        while (target != null && tmpIndex == seekIndex)
        {
            float seekEnd = Time.time + monsterData.seek_gap;

            if (monsterData.moveAttack > 0)
            {
                while (Time.time < seekEnd)
                {
                    yield return new WaitForSeconds(0.1f);
                    if (navMeshAgent.enabled)
                    {
                        if (navMeshAgent.remainingDistance < navMeshAgent.stoppingDistance)
                            break;
                    }
                }
            }
            else
                yield return new WaitForSeconds(monsterData.seek_gap);

            if (target.alive)
            {
                if (!adjusting && skilling == null)
                {
                    if (!firing)
                    {
                        Voice();

                        if (monsterData.runSpeed > target.VelocityRun)
                        {
							// Lead time is the catch-up time capped at 1 s: distance 6, runSpeed 5
							// and target speed 3 give 3, so 1 is used.
							float pred = Vector3.Distance(warrior.trans.position, target.trans.position) / (monsterData.runSpeed - target.VelocityRun);
							SetDestination(target.trans.position, pred > 1 ? 1 : pred);
                        }
                        else
							SetDestination(target.trans.position);
                    }

                    // Restarts the attack loop if it ended, for example after SkillReady bumped
                    // attackIndex.
                    if (!attacking)
                        StartCoroutine(AttackBehavior());
                }
                else
                    Voice();
            }
            else  // hide
            {
                // Stands still and waits out the rest of the seek gap.
                Stop();
                Voice();
                yield return new WaitForSeconds(seekEnd - Time.time);
            }
        }
    }

    private IEnumerator AttackBuilding()
    {
        // Waits for a path, a weapon and nearness to the building, then either self-destructs
        // through its single skill or fires the weapon, repeating until attackIndex changes.
        attacking = true;

        int tmpIndex = ++attackIndex;
        while (tmpIndex == attackIndex)
        {
            float timePending = Time.realtimeSinceStartup;
            while (navMeshAgent.pathPending)
            {
                yield return new WaitForFixedUpdate();
                // A path still pending after 3 real seconds is dropped: the monster is placed on a
                // navmesh point within 1.5 units of the human centre and re-pathed to its building
                // spot.
                if (Time.realtimeSinceStartup > timePending + 3)
                {
                    timePending = Time.realtimeSinceStartup;
                    navMeshAgent.Stop();
                    navMeshAgent.enabled = false;
                    NavMeshHit hit;
                    NavMesh.SamplePosition(Level.Instance.HumanCenterPos, out hit, 1.5f, navMeshAgent.walkableMask);
                    warrior.trans.position = hit.position;
                    SetDestination(PVE_Building.Pos(warrior.roleid));
                }
            }
            while (warrior.weapon == null) yield return new WaitForFixedUpdate();
            AWeapon weapon = warrior.weapon;

            // Until PVE_Building.IsCircle(position, 3) holds, the check repeats every 0.5 s.
            if (!PVE_Building.IsCircle(warrior.trans.position, 3))
            {
                yield return new WaitForSeconds(0.5f);
                continue;
            }

            if (self_bombed)
            {
                if (Time.time < skillActivateTime)
                    yield return new WaitForSeconds(1f);
                else
                {
                    ActiveSkilling = true;
                    // self_bombed implies exactly one skill, so skills[0] is the blast.
                    SkillReady(skills[0]);
                    yield return new WaitForSeconds(2f);
                }
                continue;
            }

            client.DataPool.ApplyAttack(warrior.roleid, true);

            if (monsterData.idle_fire_front > 0)
                yield return new WaitForSeconds(monsterData.idle_fire_front);

            weapon.Attack(null);
            if (effects != null)
                effects.Show((weapon.fireIndex < 2 ? ALinkedEffects.Type.Fire : ALinkedEffects.Type.Fire02), true, actor_scale);

            yield return new WaitForSeconds(weapon.FireTime + monsterData.idle_fire_back);   

            if (effects != null)
            {
                effects.Show(ALinkedEffects.Type.Fire, false);
                effects.Show(ALinkedEffects.Type.Fire02, false);
            }

            client.DataPool.ApplyAttack(warrior.roleid, false);
        }

        attacking = false;
    }

    private IEnumerator SpeedUpBuff(float speed, float duration)
    {
        // Only the newest buff restores speed: if a second SpeedUp starts before the first ends,
        // the first's expiry finds the index changed and leaves speed, effect and material alone.
        int index = ++speedupIndex;
        navMeshAgent.speed = speed;

        if (effects != null)
            effects.Show(ALinkedEffects.Type.Skill_Buff, true, actor_scale);
        if (matHolder != null)
            matHolder.Upgrade();

        yield return new WaitForSeconds(duration);

        if (index == speedupIndex)
        {
            navMeshAgent.speed = warrior.VelocityRun;

            if (effects != null)
                effects.Show(ALinkedEffects.Type.Skill_Buff, false);
            if (matHolder != null)
                matHolder.Degrade();
        }
    }

    /// <summary>
    /// A single skill whose threshold is 100 or more is tried at every chance without a roll or the
    /// native check.
    /// </summary>
    private bool OnlySkill { get { return skills.Count == 1 && skillRate[0] >= 100; } }
    private bool RandSkill()
    {
        if (warrior.alive && skilling == null && skills.Count > 0)
        {
            if (Time.time < skillActivateTime) return false;

            if (OnlySkill) return TrySkill(0);
            if (!ClientManager.IsNativeMonster(warrior.roleid)) return false;

            // Random.Range with ints excludes the upper bound, so rnd is 1..99. Example: with
            // thresholds [30, 50], 40 picks index 1 and 70 picks none.
            int rnd = UnityEngine.Random.Range(1, 100);
            // Compared with the last rate entry, which holds the sum of all skills' rates.
            if (rnd > skillRate[skillRate.Count - 1]) return false;

            for (int i = 0; i < skillRate.Count; ++i)
                if (rnd <= skillRate[i])
                    return TrySkill(i);
        }

        return false;
    }

    private bool TrySkill(int skillIdx)
    {
        // Negative Range means no distance limit; otherwise the target must be strictly closer
        // than Range.
        if (skills[skillIdx].Range < 0 || Vector3.Distance(target.trans.position, warrior.trans.position) < skills[skillIdx].Range)
        {
            ActiveSkilling = true;
            SkillReady(skills[skillIdx]);
            return true;
        }

        return false;
    }

    private void SkillReady(PVESkillBase skill)
    {
        // Bumping attackIndex makes a running AttackBehavior leave its loops at their next index
        // check.
        if (attacking)
        {
            attackIndex++;
            attacking = false;
            StopCoroutine("AttackBehavior");
        }
            
        firing = false;
        skill.enabled = true;
        skilling = skill;

        // The skill reports back through the ReadyFinish and FireFinish callbacks set in OnEnable.
        skilling.Ready();
    }

    private void SkillReadyFinish()
    {
        // Fires only if the monster is alive and the skill wasn't cleared by OnDisable.
        if (warrior.alive && skilling != null)
            skilling.Fire();
    }

    private void SkillFireFinish()
    {
        ActiveSkilling = false;
        if (skilling != null) skilling.enabled = false;
        skilling = null;
        // Restarts the cooldown from now using the clamped cdTime.
        skillActivateTime = Time.time + monsterData.cdTime;
    }
}
