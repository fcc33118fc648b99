/*
 * Holds the client's battle-wide static state and the helpers that read it. Status keeps round,
 * bomb, timer, observation and auto-fire flags. It exposes countdowns as a stored value plus its
 * receipt time, and raises events for round, observe and auto-fire state. Reset clears a whole
 * session, while ResetRoundEnd clears only per-round values. VoteManager follows a kick vote from
 * server messages to its final result, and WarTalker sends fight chat and routes incoming chat to
 * UI panels. BuffCounter, the ComponentBuff classes and ComponentBuffGroup fold subjoin, PvE and
 * weapon-part data from GameData into buffs: part effects take maxima, other bonuses are summed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using com.syvanex.equip;
using com.syvanex.item;

using UnityEngine;

public static class Status
{
	public static bool online;
	public static string mode;
	public static int RoundCount;
	public static int heroSide = -1;
	public static bool Joined;
	public static bool InBattle;
	public static bool BombPlanted;
	public static bool BombOpering;

	public static int UserId = -1;
	public static int KillerId = -1;
	public static bool GlideEnabled = true;
	/// <summary>
	/// The realtimeSinceStartup value at which Constraint stops being true. MinValue means off and
	/// MaxValue means on indefinitely.
	/// </summary>
	private static float constraintEnd = float.MinValue;

	public static bool Rounding { get; private set; }
	public static event System.Action RoundingChanged;

	private static float StartReceiveTime;
	private static int StartRemainTime;

	public static void SetRoundState(bool state)
	{
		// Computed before the assignment so that RoundingChanged fires only on a real transition.
		// Ending a round also clears BombOpering, which BombOperating depends on.
		bool changed = Rounding != state;
		Rounding = state;
		if (!state)
            BombOpering = false;
		if (changed)
			if (RoundingChanged != null)
				RoundingChanged();
	}

	public static bool Constraint
	{
		// Uses unscaled real time, so a timed constraint keeps running even if Time.timeScale
		// changes.
		get	{ return constraintEnd > Time.realtimeSinceStartup; }
		set { constraintEnd = value ? float.MaxValue : float.MinValue; }
	}

	public static float ConstraintTime
	{
		// Starts a timed constraint lasting the given number of seconds. Set to 3 at realtime 10,
		// Constraint reads true until 13.
		set { constraintEnd = Time.realtimeSinceStartup + value; }
	}

	public static int BombPicker = -1;
	public static int BombOperator = -1;

	public static bool BombPicked
	{
		// BombPicker is -1 after a reset, so this reads true only once the hero is recorded as the
		// picker.
		get { return client.DataPool.IsHero(BombPicker); }
	}

	public static bool BombOperating
	{
		// Needs both conditions: the hero is the operator, and an operation is in progress.
		get { return client.DataPool.IsHero(BombOperator) && BombOpering; }
	}

	public static bool HasActive
	{
		// During a round these gates are open; outside a round they depend on AGreenGuider flags,
		// and for movement also on HideSeek.HeroIn.
		get { return Rounding || AGreenGuider.HasKill; }
	}

	public static bool HasCompete
	{
		get { return Rounding && AGreenGuider.IsDone; }
	}

	public static bool HasMove
	{
		get { return Rounding || AGreenGuider.HasMove || HideSeek.HeroIn; }
	}

	public static bool HasFire
	{
		get { return  Rounding || AGreenGuider.HasFire; }
	}

	public static bool FireShow
	{
		get { return AGreenGuider.IsDone || AGreenGuider.HasFire; }
	}

	public static int RoundRemainTime
	{
		// The server value is stored with its receipt time and counted down locally. Set to 60 at
		// Time.time 100 and read at 112.4, it gives (int)47.6 = 47. It goes negative once expired.
		get	{ return (int)(StartReceiveTime + StartRemainTime - Time.time); }
		set
		{
			StartRemainTime = value;
			StartReceiveTime = Time.time;
		}
	}

	private static float prepareReceiveTime;
	private static int prepareRemainTime;

	public static int PrepareRemainTime
	{
		// Uses the same stored-value-plus-receipt-time countdown as RoundRemainTime.
		get	{ return (int)(prepareReceiveTime + prepareRemainTime - Time.time); }
		set
		{
			prepareRemainTime = value;
			prepareReceiveTime = Time.time;
		}
	}

	private static int waitReliveDestTime;
	/// <summary>
	/// 等待复活剩余时间
	/// </summary>
	public static int WaitRemainTime
	{
		get { return (int)(waitReliveDestTime - Time.time); }
		// Stores an absolute deadline truncated to whole seconds. Set to 5 at Time.time 10.7, it
		// stores 15, so a read at 12 gives 3 even though 3.7 seconds truly remain.
		set { waitReliveDestTime = (int)(Time.time + value); }
	}

	public static int PoliceWins;
	public static int TerristWins;

	public static bool ScoreRolling;
	public static bool WaitingRelive;

	public static int PVE_Round = 0;
	/// <summary>
	/// int.MaxValue leaves the PvE round count effectively unbounded unless another value is
	/// assigned.
	/// </summary>
	public static int PVE_Round_Max = int.MaxValue;

	private static bool fp_observe;

	public static bool FP_Observe
	{
		get	{ return fp_observe; }
		set
		{
			// FPObserveChanged fires only on a real change. WatchTakeIn ends up false after a
			// change and true when the same value is assigned again.
			bool changed = fp_observe != value;
			if (changed)
			{
				fp_observe = value;
				if (FPObserveChanged != null)
					FPObserveChanged();
			}
			WatchTakeIn = !changed;
		}
	}

	public static int ObservedId;

	public static bool IsObservable(int roleid)
	{
		// Only the role currently followed in first-person observation counts; ObservedId 0 is the
		// cleared value.
		return fp_observe && ObservedId == roleid;
	}

	public static event System.Action FPObserveChanged;

	public static bool WatchTakeIn = true;

	private static bool fireAuto;

	public static bool FireAuto
	{
		get	{ return fireAuto; }
		set
		{
			bool changed = (fireAuto != value);
			fireAuto = value;
			// Every assignment, even of the same value, restarts FireTime and raises
			// FireAutoChanged. Commander.GoFireAuto is called only on a real change.
			FireTime = 0;
			if (FireAutoChanged != null)
				FireAutoChanged();
			if (changed)
				Commander.GoFireAuto(fireAuto);
		}
	}

	public static int FireTime;
	public static event System.Action FireAutoChanged;

	public static bool Locating { get; private set; }

	public static void UpdateLocating()
	{
		// Option index 1 follows DataPool.HasLocating. Index 2 enables locating unless
		// DataPool.LockLocating is set. Any other index turns locating off.
		int idx = GameOptions.GetIndex(LTitle.Locate);
		switch (idx)
		{
			case 1:
				Locating = client.DataPool.HasLocating;
				break;
			case 2:
				Locating = !client.DataPool.LockLocating;
				break;
			default:
				Locating = false;
				break;
		}
	}

	/// <summary>
	/// Clears session-wide state, including win counts and PvE limits; ResetRoundEnd is the
	/// narrower per-round variant.
	/// </summary>
	public static void Reset ()
	{
        // Assigned directly rather than through SetRoundState, so RoundingChanged is not raised
        // here.
        Rounding = false;
		online = false;
		mode = string.Empty;
		RoundCount = 0;
		heroSide = -1;
		KillerId = -1;
		GlideEnabled = true;
		constraintEnd = float.MinValue;

		ResetBombParams();
		PoliceWins = 0;
		TerristWins = 0;
		ScoreRolling = false;
		WaitingRelive = false;
		Joined = false;
		InBattle = false;

		// 关卡回合数初始化
		PVE_Round = 0;
		PVE_Round_Max = int.MaxValue;

		// Going through the setters means FPObserveChanged, FireAutoChanged and possibly
		// Commander.GoFireAuto run during the reset. FP_Observe also sets WatchTakeIn, which the
		// next lines force back to true.
		FP_Observe = false;
		ObservedId = 0;
		WatchTakeIn = true;
		FireAuto = false;

		Locating = false;
		HideSeek.Reset();
	}

	public static void ResetBombParams()
	{
		BombPlanted = false;
		BombOpering = false;
		BombPicker = -1;
		BombOperator = -1;
	}

	/// <summary>
	/// Keeps scores, mode and round counters, and clears only state that belongs to one round;
	/// HideSeek.Clear is called here instead of HideSeek.Reset.
	/// </summary>
	public static void ResetRoundEnd()
	{
		Joined = false;
		ObservedId = 0;
		WatchTakeIn = true;
		heroSide = -1;
		constraintEnd = float.MinValue;
		ResetBombParams();
		HideSeek.Clear();
	}
}

public static class VoteManager
{
    /// <summary>
    /// Passed to VoteResult as the reason when no vote info was captured.
    /// </summary>
    public const int VoteReason = 12001;

    public static int Accepts { get; private set; }
    public static int Rejects { get; private set; }

    public static com.syvanex.fight.ScVoteKickoutInfo Info { get; private set; }

    /// <summary>
    /// The role id confirmed as kicked by the final result; 0 when there is none.
    /// </summary>
    public static int Kickid { get; private set; }

    /// <summary>
    /// The Time.time after which an open vote counts as decided by majority in IsKickOut.
    /// </summary>
    private static float endTime;

    private static string kickname = string.Empty;

    public static void Destroy()
    {
        Info = null;
        Kickid = 0;
        kickname = string.Empty;
        // int.MaxValue keeps the timed branch of IsKickOut false until new vote info arrives.
        endTime = int.MaxValue;
    }

    public static bool VoteRole(int roleid)
    {
        return Status.online && Info != null && Info.kickid == roleid;
    }

    public static bool IsKickOut(int roleid)
    {
        // && binds tighter than ||. A role is therefore kicked either by the final result, or by
        // an open vote against it whose accepts lead once endTime has passed.
        return Kickid == roleid || VoteRole(roleid) && Accepts > Rejects && endTime < Time.time;
    }

    public static void VoteKickout(int kickoutid, int reason)
    {
        GsServer.Instance.Send(new com.syvanex.fight.CsVoteKickout(CurrentRoom.instance.id, kickoutid, reason));
    }

    public static void Vote(int response)
    {
        GsServer.Instance.Send(new com.syvanex.fight.CsVoteKickoutResponse(CurrentRoom.instance.id, response));
    }

    public static void Response(com.syvanex.fight.ScVoteKickoutSync sync)
    {
        if (!Status.online) return;

        Accepts = sync.acceptnum;
        Rejects = sync.rejectnum;
        if (VoteIndicator.Instance != null)
            VoteIndicator.Instance.VoteChange(Accepts, Rejects);
    }

    public static void Response(com.syvanex.fight.ScVoteKickoutInfo info)
    {
        if (!Status.online) return;

        Info = info;
        // Both counts restart at 1 until the first sync message replaces them.
        Accepts = 1;
        Rejects = 1;
        Kickid = 0;
        // Ends 0.2 s before the server's remaining time, so remaintime 30 at Time.time 50 gives
        // 79.8.
        endTime = Time.time + info.remaintime - 0.2f;
        if (VoteIndicator.Instance != null)
        {
            BattleSidePlayer user = CurrentRoom.instance.getUserInfo(info.kickid);
            // If the target is not in the room, nothing is shown and kickname keeps its previous
            // value.
            if (user == null) return;
            kickname = user.playerInfo.prop.name;
            BattleSidePlayer voter = CurrentRoom.instance.getUserInfo(info.voteid);
            string vname = voter != null ? voter.playerInfo.prop.name : TextPool.GetConcept(61);
            int voterside = Status.heroSide;
            // The voter's side defaults to the hero's side when no player data is found for the
            // voter.
            client.data.PlayerData data = client.DataPool.GetPlayerData(info.voteid);
            if (data != null) voterside = data.side;
            VoteIndicator.Instance.Show(user.playerInfo.prop.name, user.playerInfo.side, info.reason, vname, voterside, info.remaintime, info.kickid, info.voteid);
        }
    }

    public static void Response(com.syvanex.fight.ScVoteKickoutRes res)
    {
        // Messages for another room are dropped. Each known result code shows its own Callboard
        // message, and unknown codes show nothing.
        if (!Status.online || CurrentRoom.instance.id != res.roomid) 
            return;
        switch (res.result)
        {
            case 1:
                Callboard.Show(529);
                break;
            case 2:
                Callboard.Show(530);
                break;
            case 3:
                Callboard.Show(531);
                break;
            case 4:
                Callboard.Show(532);
                break;
            case 5:
                Callboard.Show(707);
                break;
            default:
                break;
        }
    }

    public static void Response(com.syvanex.fight.ScVoteKickoutResponse vote)
    {
        if (!Status.online) return;
    }

    public static void Response(com.syvanex.fight.ScVoteKickoutFinal res)
    {
        // Info is captured and cleared before the online check, so a final result always closes
        // the open vote, even offline. The captured copy still supplies the reason below.
        com.syvanex.fight.ScVoteKickoutInfo info = Info;
        Info = null;
        if (!Status.online) return;

        // Once set, IsKickOut reports this role regardless of the vote counts.
        Kickid = res.kickid;

        if (VoteIndicator.Instance != null)
            VoteIndicator.Instance.Hide();

        switch (res.result)
        {
            case 1:
                // The kicked player's own client shows the tally. Everyone else gets a notice that
                // uses the live name or, if the player has already left, the name cached when the
                // vote started.
                if (UserManager.isOwner(res.kickid))
                {
                    if (VoteResult.Instance != null)
                        VoteResult.Instance.Show(Accepts, Rejects, info != null ? info.reason : VoteReason);
                }
                else
                {
                    BattleSidePlayer user = CurrentRoom.instance.getUserInfo(res.kickid);
                    Callboard.Show(573, new object[] { user != null ? user.playerInfo.prop.name : kickname });
                }
                break;
            case 2:
                // Quit and offline notices are skipped when the player can no longer be found in
                // the room.
                BattleSidePlayer userQuit = CurrentRoom.instance.getUserInfo(res.kickid);
                if (userQuit != null)
                    Callboard.Show(534, new object[] { userQuit.playerInfo.prop.name });
                break;
            case 3:
                BattleSidePlayer userOffLine = CurrentRoom.instance.getUserInfo(res.kickid);
                if (userOffLine != null)
                    Callboard.Show(535, new object[] { userOffLine.playerInfo.prop.name });
                break;
            case 4:
                break;
            case 5:
                if (VoteIndicator.Instance != null)
                    VoteIndicator.Instance.Hide();
                break;
        }
    }
}

public static class WarTalker
{
	public static void Send (int channelid, string content)
	{
		// Empty messages are dropped, and nothing is sent while offline; content is filtered
		// before it leaves the client.
		if (string.IsNullOrEmpty(content)) {
			return;
		}

		if (Status.online) {
			content = Formatter.Filter(content, false, false);
			GsServer.Instance.Send(new com.syvanex.chat.CsChatMessageInFight(CurrentRoom.instance.id, channelid, content));
		}
	}

    public static void Voice(int roleid, string content)
    {
        // Voice lines are not sent to the server. They are pushed straight into the local chat
        // panel, on channel 0 when Judger.IsAlone holds for the game mode and channel 1 otherwise.
        int channel = Judger.IsAlone(client.DataPool.GameMode) ? 0 : 1;
        Recv(CurrentRoom.instance.id, channel, roleid, content);
    }

    public static void Recv(int roomid, int channelid, int roleid, string content)
    {
        // Messages from any other room, or from roles not found in this room, are dropped.
        if (roomid != CurrentRoom.instance.id)
        {
            return;
        }

        if (WarChatPanel.Instance != null)
        {
            BattleSidePlayer user = CurrentRoom.instance.getUserInfo(roleid);
            if (user == null)
                return;
            WarChatPanel.Instance.Push(channelid, user.playerInfo.prop.name, user.playerInfo.prop.monthcard, content);
        }
    }

	public static void Recv(int roomid, int roleid, string name, string content, int member, int vip)
	{
        if (CurrentRoom.instance.id == roomid && RoomNotice.Instance != null)
		{
            // Room notices are filtered on receipt, whereas fight chat is filtered before sending.
            content = Formatter.Filter(content, false, false);
            RoomNotice.Instance.Push(roleid, name, content, member, vip);
		}
	}

    public static void Recv(int roleid, string name, int member, int vip, int online)
    {
        if (Status.online && RoomNotice.Instance != null)
        {
            RoomNotice.Instance.Push(roleid, name, member, vip, online);
        }
    }
}

public class BuffCounter
{
    public static com.syvanex.equip.SubjoinMap GetSubjoinMap(int roleid, int actorid)
    {
        // Players in the room use the subjoins from their player info, which gives null when
        // actorid has no entry. The hero, when not in that list, falls back to a map built from
        // the local depot. Anyone else gets null.
        BattleSidePlayer user = CurrentRoom.instance.getUserInfo(roleid);
        if (user != null)
        {
            com.syvanex.equip.SubjoinMap subjoinmap;
            user.playerInfo.subjoins.TryGetValue(actorid, out subjoinmap);
            return subjoinmap;
        }
        else if (client.DataPool.IsHero(roleid))
        {
            Dictionary<int, int> subjoin = DepotManager.GetSubjoin(actorid);
            return new com.syvanex.equip.SubjoinMap(subjoin);
        }
        return null;
    }

    private const int Type_Prop_Move = 3;
    private const int Type_Prop_Load = 4;

    public static float GainSubjoinSpeed(com.syvanex.equip.SubjoinMap subjoinmap)
    {
        float addSpeed = 0;
        if (subjoinmap != null && subjoinmap.subjoins != null)
        {
            foreach (var subjoin in subjoinmap.subjoins)
            {
                com.syvanex.data.Subjoin data = GameData.instance.GetSubjoin(subjoin.Value);
                // Only positive speed bonuses are summed; missing data or zero and negative values
                // add nothing.
                if (data != null && data.addSpeed > 0)
                    addSpeed += data.addSpeed;
            }
        }
        return addSpeed;
    }

    public static GunBuff GainSubjoinGunBuff(int roleid, int actorid)
    {
        GunBuff gunBuff = new GunBuff();
        com.syvanex.equip.SubjoinMap subjoinmap = GetSubjoinMap(roleid, actorid);
        if (subjoinmap != null && subjoinmap.subjoins != null)
        {
            foreach (var subjoin in subjoinmap.subjoins)
            {
                com.syvanex.data.Subjoin data = GameData.instance.GetSubjoin(subjoin.Value);
                if (data != null)
                {
                    // Filter the takeIn -1
                    if (data.takeInTime > 0)
                        gunBuff.takeinAcc += data.takeInTime;
                    // Filter the reload -1
                    if (data.reloadTime > 0)
                        gunBuff.reloadAcc += data.reloadTime;
                }
            }
        }
        return gunBuff;
    }

    public static void GainAmmoAddition(com.syvanex.data.Gun gun, IEnumerable<int> ammobags, out int ammoAdd, out int ammoBio)
    {
        // Both totals start at 0 and grow once per matching bag, so two matching bags of type 0
        // give 2 × gun.ammoAdd. Bags of other types or for other gun subtypes add nothing, and a
        // repeated bag id counts again.
        ammoAdd = ammoBio = 0; 
        com.syvanex.data.Item item = GameData.instance.getItem(gun.id);

        foreach (int bagid in ammobags)
        {
            com.syvanex.data.Ammobag dataBag = GameData.instance.GetAmmobag(bagid);
            IList<int> subtypes = dataBag.gunSubType;
            if (subtypes.IndexOf(item.subType) != -1)
            {
                if (dataBag.type == 0)
                    ammoAdd += gun.ammoAdd;
                else if (dataBag.type == 1)
                    ammoBio += gun.ammoBio;
            }
        }
    }

    /// <summary>
    /// 关卡模式移速突破
    /// </summary>
    public static int GainPvESpeedBuff(int roleid)
    {
        return GainPvEAcc(roleid, Type_Prop_Move);
    }
    /// <summary>
    /// 关卡模式携弹突破
    /// </summary>
    public static int GainPvEGunBuff(int roleid)
    {
        return GainPvEAcc(roleid, Type_Prop_Load);
    }
    /// <summary>
    /// 计算关卡突破
    /// </summary>
    private static int GainPvEAcc(int roleid, int type)
    {
        // Sums num over the role's room buffs whose type matches, with Type_Prop_Move or
        // Type_Prop_Load choosing the type. A missing buff list gives 0.
        int acc = 0;
        List<int> buffAll = CurrentRoom.instance.GetBuff(roleid);
        if (buffAll != null)
        {
            foreach (int buffId in buffAll)
            {
                var buffdata = GameData.instance.GetInitialProp(buffId);
                if (buffdata != null && buffdata.type == type) acc += buffdata.num;
            }
        }
        return acc;
    }

    public static ComponentBuffGroup GetComponentsBuff(Dictionary<int, int> equips, Dictionary<int, List<int>> gunParts)
    {
        ComponentBuffGroup buffGroup = new ComponentBuffGroup();
        // Keyed by the equipped weapon id, and weapons without a part list are skipped. A weapon
        // equipped in two slots replaces its own entry, while valids counts its parts twice.
        foreach (var weapon in equips)
        {
            List<int> parts;
            if (gunParts.TryGetValue(weapon.Value, out parts))
                buffGroup.Register(weapon.Value, parts);
        }
        return buffGroup;
    }

    public static ComponentComplexBuff GetComponentsBuff(List<int> components)
    {
        ComponentComplexBuff buffer = new ComponentComplexBuff();
        for (int idx = 0; idx < components.Count; ++idx)
        {
            com.syvanex.data.Componet component;
            // Unknown part ids are skipped. Each part that is found raises the maxima and is
            // recorded for Format.
            if (GameData.instance.partMap.TryGetValue(components[idx], out component))
                buffer.Maximize(component);
        }
        return buffer;
    }
}

public class ComponentBuff
{
    public int addAccuracy;
    public int addRange;
    public int reduceWeight;
    public float flashDefense;
    public int bombPlant;
    public int bombDefuse;

    /// <summary>
    /// Keeps the per-field maximum rather than a sum. Accuracy parts of 3 then 5 give 5, and 5 then
    /// 3 still give 5. Because fields start at 0, negative values never lower them.
    /// </summary>
    public virtual void Maximize(com.syvanex.data.Componet buff)
    {
        if (addAccuracy < buff.addAccuracy)
            addAccuracy = buff.addAccuracy;
        if (addRange < buff.addRange)
            addRange = buff.addRange;
        if (reduceWeight < buff.reduceWeight)
            reduceWeight = buff.reduceWeight;
        if (flashDefense < buff.flashDefense)
            flashDefense = buff.flashDefense;
        if (bombPlant < buff.bombPlant)
            bombPlant = buff.bombPlant;
        if (bombDefuse < buff.bombDefuse)
            bombDefuse = buff.bombDefuse;
    }

    public virtual void Reset()
    {
        addAccuracy = addRange = reduceWeight = 0;
        flashDefense = bombPlant = bombDefuse = 0;
    }
}

public class ComponentComplexBuff : ComponentBuff
{
    public int addDMG;
    public int addAC;
    public int grenadeAddDMG;
    public int grenadeDefense;

    public int heroDMG;

    public int bioDMG;
    public int bioAddHP;
    public int bioAddAmmo;

    public int pveAddHP;

    public int addGold;
    public int addHonor;
    public int addEXP;

    public int valids { get; protected set; }

    protected readonly List<com.syvanex.data.Componet> components = new List<com.syvanex.data.Componet>();

    public override void Maximize(com.syvanex.data.Componet buff)
    {
        base.Maximize(buff);
        // Every call is recorded and counted, so a part passed twice also appears twice in the
        // Format output.
        components.Add(buff);
        ++valids;
    }

    public override void Reset()
    {
        base.Reset();
        addDMG = addAC = heroDMG = 0;
        grenadeAddDMG = grenadeDefense = 0;
        bioDMG = bioAddHP = bioAddAmmo = 0;
        pveAddHP = 0;
        addGold = addHonor = addEXP = 0;
        valids = 0;
        components.Clear();
    }

    /// <summary>
    /// Sorts the recorded parts in place by kind and lays out their tips two per line through the
    /// Format helpers.
    /// </summary>
    public static string Format(ComponentComplexBuff buff, int mode, int limits)
    {
        StringBuilder builder = new StringBuilder();
        int increase = 1;
        buff.components.Sort(CompareComponent);
        for (int idx = 0; idx < buff.components.Count; ++idx)
        {
            com.syvanex.data.Componet compo = buff.components[idx];
            // Bomb parts are listed only in bomb mode. For the other parts, the buff's PvE and
            // biochemistry totals decide which mode must be active. Parts matching none of these
            // are always listed.
            if (compo.bombPlant > 0 || compo.bombDefuse > 0)
            {
                if (mode == com.syvanex.data.GameMode.BOMB)
                    Format(builder, compo.tip, ref increase);
            }
            else if (buff.heroDMG > 0 || buff.pveAddHP > 0)
            {
                if (Judger.IsPvE(mode))
                    Format(builder, compo.tip, ref increase);
            }
            else if (buff.bioDMG > 0 || buff.bioAddHP > 0 || buff.bioAddAmmo > 0)
            {
                if (Judger.IsBiochemistry(mode))
                    Format(builder, compo.tip, ref increase);
            }
            else
            {
                Format(builder, compo.tip, ref increase);
            }
        }

        // increase equals the length of the last separator: 2 after a two-space gap and 1 after a
        // newline. Exactly that trailing separator is removed, and an empty result is left alone.
        if (builder.Length > 2) // with 2 separate
            builder.Remove(builder.Length - increase, increase);
        return builder.ToString();
    }

    private static int CompareComponent(com.syvanex.data.Componet c1, com.syvanex.data.Componet c2)
    {
        return c1.kind - c2.kind;
    }

    private static void Format(StringBuilder sb, string title, ref int index)
    {
        sb.Append(title);
        // index alternates: an odd value appends a two-space gap and sets 2, an even value appends
        // a newline and sets 1. Starting from 1, tips A, B, C yield "A  B\nC  ".
        if ((index & 1) != 0) // In the middle
        {
            sb.Append("  ");
            index = 2;
        }
        else // At begin or after a new line
        {
            sb.Append("\n");
            index = 1;
        }
    }

    private static void Format(StringBuilder sb, string title, int val, ref int index)
    {
        // Uses the same alternation as above, with the value appended after the title.
        sb.Append(title).Append(val);
        if ((index & 1) != 0) // In the middle
        {
            sb.Append("  ");
            index = 2;
        }
        else // At begin or after a new line
        {
            sb.Append("\n");
            index = 1;
        }
    }

    private static void Format(StringBuilder sb, int titleid, int val, ref int index)
    {
        // Uses the same alternation, with the title looked up from TextPool.
        sb.Append(TextPool.GetConcept(titleid)).Append(val);
        if ((index & 1) != 0) // In the middle
        {
            sb.Append("  ");
            index = 2;
        }
        else // At begin or after a new line
        {
            sb.Append("\n");
            index = 1;
        }
    }
}

public class ComponentBuffGroup
{
    /// <summary>
    /// One ComponentBuff per weapon id; the group-wide flashDefense and bomb fields hold the maxima
    /// over all registered weapons.
    /// </summary>
    public readonly Dictionary<int, ComponentBuff> buffs = new Dictionary<int, ComponentBuff>();
    public int valids;
    public float flashDefense;
    public int bombPlant;
    public int bombDefuse;

    public void Register(int weaponid, List<int> components)
    {
        // A fresh buff replaces any earlier entry for this weapon.
        ComponentBuff weaponBuff = buffs[weaponid] = new ComponentBuff();
        for (int idx = 0; idx < components.Count; ++idx)
        {
            com.syvanex.data.Componet component;
            if (GameData.instance.partMap.TryGetValue(components[idx], out component))
            {
                weaponBuff.Maximize(component);
                // valids counts only the part ids that were found in partMap.
                ++valids;
            }
        }

        if (flashDefense < weaponBuff.flashDefense)
            flashDefense = weaponBuff.flashDefense;
        if (bombPlant < weaponBuff.bombPlant)
            bombPlant = weaponBuff.bombPlant;
        if (bombDefuse < weaponBuff.bombDefuse)
            bombDefuse = weaponBuff.bombDefuse;
    }
}
