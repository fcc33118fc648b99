/*
 * Holds the player's talent and research allocations as id-to-level maps, together with the
 * unspent point counts. Sync replaces everything at once, while AddTalent, AddResearchTalent,
 * TalentSync and ResearchTalentSync update single parts and raise events for listeners.
 * GoAddTalent and GoAddResearchTalent check points, the definition and the level cap locally. On
 * failure they show a Callboard message; otherwise they only send the request. The income and
 * progress getters combine the maps with GameData definitions, summing perLevel times level for
 * the talents of one type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.syvanex.task;
using com.syvanex.data;

public static class TalentManager {

    public static event Action<int, int> TalentAdded;
    public static event Action<int> TalentChanged;
    public static event Action<int, int> ResearchAdded;
    public static event Action<int> ResearchChanged;
    public static event Action PointChanged;
    public static event Action<int> TalentReset;
    public static event Action AllSync;

    /// <summary>
    /// Maps talent id to allocated level; ids absent here count as level 0.
    /// </summary>
    private static Dictionary<int, int> talents = new Dictionary<int, int>();
    public static int talentPoint { get; private set; }

    private static Dictionary<int, int> researchTalents = new Dictionary<int, int>();
    public static int researchPoint { get; private set; }

    /// <summary>
    /// Clamps unspent points to the room left under the cap. Example: a cap of 50 with 45 used and
    /// 8 unspent gives 5; a negative count gives 0.
    /// </summary>
    public static int VisibleTalentPoint { get { return Mathf.Clamp(talentPoint, 0, GameData.instance.TalentPointMax - UsedTalentPoint); } }
    public static int VisibleResearchPoint { get { return Mathf.Clamp(researchPoint, 0, GameData.instance.ResearchPointMax - UsedResearchPoint); } }

    /// <summary>
    /// True while unspent plus spent points are below the cap.
    /// </summary>
    public static bool TalentPointUnfull { get { return talentPoint + UsedTalentPoint < GameData.instance.TalentPointMax; } }


    public static int HPAcc { get { return GetTalentIncome(1); } }
    public static int SpeedAcc { get { return GetTalentIncome(2); } }
    public static int ACAcc { get { return GetTalentIncome(3); } }
    public static int MeleeAcc { get { return GetTalentIncome(4); } }
    public static int ReloadAcc { get { return GetTalentIncome(5); } }

    public static int BlastProtAcc { get { return GetResearchIncome(9); } }
    public static int BulletProtAcc { get { return GetResearchIncome(4); } }
    public static int GrenaderAcc { get { return GetResearchIncome(10); } }
    public static int AccuratyAcc { get { return GetResearchIncome(8); } }
    public static int SniperAcc { get { return GetResearchIncome(5); } }
    public static int PistolAcc { get { return GetResearchIncome(3); } }
    public static int ShotgunAcc { get { return GetResearchIncome(7); } }
    public static int SubmachinegunAcc { get { return GetResearchIncome(2); } }
    public static int AssaultRiflerAcc { get { return GetResearchIncome(1); } }
    public static int MachinegunAcc { get { return GetResearchIncome(6); } }

    /// <summary>
    /// These values come from GiftBuff, not from the talent maps.
    /// </summary>
    public static int ChipHPAcc { get { return GiftBuff.AddHp; } }
    public static int ChipTimeAcc { get { return GiftBuff.AddTime; } }
    public static int ChipDamageAcc { get { return GiftBuff.AddDmg; } }
    public static int ChipLifeAcc { get { return GiftBuff.LifeDrain; } }
    public static int AddVicePenetratation { get { return GiftBuff.AddVicePenetratation; } }

    public static int GetTalentPoint(int id) { 
    	int value;
    	return talents.TryGetValue(id, out value) ? value : 0; 
    }

    /// <summary>
    /// Sums the levels of every allocated talent, whatever its type.
    /// </summary>
    public static int UsedTalentPoint { 
        get {
            int value = 0;
            foreach (var pair in talents) {
                value += pair.Value;
            }
            return value;
        } 
    }

    /// <summary>
    /// Example: talents {11:3, 12:2}, both of type 1 with perLevel 5, give 5*3 + 5*2 = 25. Ids
    /// without a definition, or of another type, are skipped.
    /// </summary>
    public static int GetTalentIncome(int type) {
        int income = 0;
        var ids = talents.Keys; //all talents
        foreach (var id in ids) {
            Talent tal = GameData.instance.GetTalent(id);
            if (tal == null || tal.type != type) continue;
            income += tal.perLevel * GetTalentPoint(id);
        }
        return income;
    }

    /// <summary>
    /// 当前类型的天赋点，用于界面展示
    /// </summary>
    public static int GetTalentPoints(int type) {
        // Same walk as GetTalentIncome, but adds the raw levels without perLevel.
        int income = 0;
        var ids = talents.Keys; //all talents
        foreach (var id in ids) {
            Talent tal = GameData.instance.GetTalent(id);
            if (tal == null || tal.type != type) continue;
            income += GetTalentPoint(id);
        }
        return income;
    }

    /// <summary>
    /// Walks every talent definition, not just the allocated ones, so the result is the income with
    /// all of them at max level.
    /// </summary>
    public static int TopTalentIncome(int type) {
        int income = 0;
        var ids = GameData.instance.Talents; // all talents
        foreach (var pair in ids) {
            Talent tal = GameData.instance.GetTalent(pair.Key);
            if (tal == null || tal.type != type) continue;
            income += tal.perLevel * tal.maxLevel;
        }
        return income;
    }

    public static float TalentProgress(int type) {
        int income = GetTalentIncome(type);
        // Returns 0 without dividing when nothing of this type is allocated. Example: an income of
        // 25 against a top of 100 gives 0.25.
        if (income <= 0) return 0f;
        return income / (float)TopTalentIncome(type);
    }


    public static int UsedResearchPoint {
        get {
            int value = 0;
            foreach (var pair in researchTalents) {
                value += pair.Value;
            }
            return value;
        }
    }

    public static int GetResearchTalentPoint(int id) {
    	int value;
    	return researchTalents.TryGetValue(id, out value) ? value : 0;
    }

    public static string GetResearchName(int type) {
        // Returns the name of the first definition with the given type in dictionary order, or an
        // empty string when none matches.
        var ids = GameData.instance.ResearchTalents.Values;
        foreach (var id in ids) {
            if (id == null || id.type != type) continue;
            return id.name;
        }
        return string.Empty;
    }

    public static int GetResearchIncome(int type) {
        int income = 0;
        var ids = researchTalents.Keys; //all talents
        foreach (var id in ids) {
            ResearchTalent tal = GameData.instance.GetResearchTalent(id);
            if (tal == null || tal.type != type) continue;
            income += tal.perLevel * GetResearchTalentPoint(id);
        }
        return income;
    }

    /// <summary>
    /// Same as TopTalentIncome, over the research definitions.
    /// </summary>
    public static int TopResearchIncome(int type) {
        int income = 0;
        var ids = GameData.instance.ResearchTalents;
        foreach (var pair in ids) {
            ResearchTalent tal = GameData.instance.GetResearchTalent(pair.Key);
            if (tal == null || tal.type != type) continue;
            income += tal.perLevel * tal.maxLevel;
        }
        return income;
    }

    public static float ResearchTalentProgress(int type) {
        int income = GetResearchIncome(type);
        if (income <= 0) return 0f;
        return income / (float)TopResearchIncome(type);
    }

    /// <summary>
    /// Uses the clamped counts, so points above the cap do not count.
    /// </summary>
    public static bool PointAvailable { get { return VisibleTalentPoint + VisibleResearchPoint > 0; } }

    public static void Sync(ScTalentSync data) {
        talentPoint = data.point;
        // Stores the message's dictionaries themselves, not copies, so later AddTalent and
        // AddResearchTalent calls write into those objects.
        talents = data.talents;

        researchPoint = data.researchpoint;
        researchTalents = data.researchtalents;

        if (AllSync != null) {
            AllSync();
        }
    }

    public static void GoAddTalent(int talentid) {
        // Checks the raw talentPoint rather than VisibleTalentPoint.
        if (talentPoint <= 0) {
            Callboard.Show(353);
            return;
        }
        Talent talent = GameData.instance.GetTalent(talentid);
        if (talent == null) {
            Callboard.Show(354);
            return; // talent not found
        }
        // A talent already at maxLevel is refused, with its name in the message.
        if (talent.maxLevel <= GetTalentPoint(talentid)) {
            Callboard.Show(355, talent.name);
            return;
        }
        CsAddTalent cs = new CsAddTalent(talentid);
        // This method changes no local state; levels and points change through AddTalent and
        // TalentSync.
        GsServer.Instance.Send(cs);
    }

    public static void GoAddResearchTalent(int talentid) {
        if (researchPoint <= 0) {
            Callboard.Show(353);
            return;
        }
        ResearchTalent talent = GameData.instance.GetResearchTalent(talentid);
        if (talent == null) {
            Callboard.Show(354);
            return; // talent not found
        }
        // Same level-cap check, against the research definition.
        if (talent.maxLevel <= GetResearchTalentPoint(talentid)) {
            Callboard.Show(355, talent.name);
            return;
        }
        CsAddResearchTalent cs = new CsAddResearchTalent(talentid);
        GsServer.Instance.Send(cs);
    }

    public static void AddTalent(int talentid, int points) {
        // Sets the level outright rather than adding to it, and leaves talentPoint unchanged.
        talents[talentid] = points;

        if (TalentAdded != null) TalentAdded(talentid, points);
        if (TalentChanged != null) TalentChanged(VisibleTalentPoint);
        if (PointChanged != null) PointChanged();
    }

    public static void AddResearchTalent(int talentid, int points) {
        researchTalents[talentid] = points;

        // Unlike AddTalent, raises no point events.
        if (ResearchAdded != null) ResearchAdded(talentid, points);
    }

    public static void TalentSync(int point) {
        talentPoint = point;
        // TalentChanged receives the clamped count.
        if (TalentChanged != null) TalentChanged(VisibleTalentPoint);
        if (PointChanged != null) PointChanged();
    }

    public static void ResearchTalentSync(int point) {
        researchPoint = point;
        // ResearchChanged receives the raw count, unlike TalentChanged.
        if (ResearchChanged != null) ResearchChanged(point);
        if (PointChanged != null) PointChanged();
    }

    public static void ResetTalent(int type) {
        // Type 1 clears talents and type 2 clears research. Any other value clears nothing, but
        // TalentReset still fires. Unspent points are left as they are.
        switch (type) {
            case 1:
                talents.Clear();
                break;
            case 2:
                researchTalents.Clear();
                break;
        }
        if (TalentReset != null) TalentReset(type);
    }

}
