// The offline modes run by their local servers, on records spawned as the servers spawn them.
using System.Collections.Generic;
using client;
using com.syvanex.data;
using com.syvanex.gclient;
using UnityEngine;
using Xunit;

[Collection("OfflineMode")]
public class OfflineModeTests
{
    const int Hero = 10000;
    const int Bot = OfflineData.FirstRobotID;

    public OfflineModeTests()
    {
        OfflineTables.Load();
        Status.online = false;
        OfflineData.Reset();
        OfflineData.MapID = 7;
        OfflineData.GameMode = 1;
        OfflineData.EquipLimit = 0;
        VirtualServer.Clear();
    }

    [Fact]
    public void RobotLevelIsWonAtItsShareOfTheRuleKills()
    {
        Status.mode = OfflineEvents.RobotMode;
        AGreenGuider.Reset(true);
        RobotLevelData.SelectLevel(1);
        var go = Scene();
        try
        {
            var server = go.AddComponent<OfflineServer>();
            Spawn();

            // Level 1 asks half of the rule's 4 kills and doubles what the hero takes.
            Assert.Equal(2, server.WinKillCount);
            Assert.Equal(2f, server.DamageRate);
            Assert.False(VirtualServer.AvoidDamaged(Bot, Hero));

            Shoot(Hero, Bot);
            Shoot(Hero, Bot);
            Assert.Equal(1, VirtualServer.Get(Hero).kills);   // two shots of 20 kill 40 hp
            Assert.False(VirtualServer.InvalidPeriod);

            Shoot(Hero, Bot);
            Shoot(Hero, Bot);
            Assert.True(VirtualServer.InvalidPeriod);
            Assert.True(RobotLevelData.IsMyWin);
            Assert.Equal(1, RobotLevelData.WinSide);
            Assert.Equal(2, RobotLevelData.UserResult.kills);
            Assert.Equal(6, RobotLevelData.UserResult.score);
        }
        finally
        {
            Object.DestroyImmediate(go);
            DataPool.Reset();
        }
    }

    [Fact]
    public void TutorialIsWonAtTheSixthKillOfItsFinalTask()
    {
        Status.mode = OfflineEvents.GreenMode;
        UserManager.isGreenFightFinished = false;
        var go = Scene();
        try
        {
            // Off, as the guide panel it drives is not loaded here; it stays the fight's server.
            go.AddComponent<GreenServer>().enabled = false;
            AGreenGuider.Reset(false);
            AGreenGuider.CurrentID = AGreenGuider.TaskFinalKill;
            Spawn();

            for (int i = 0; i < 5; i++)
            {
                Shoot(Hero, Bot);
                Shoot(Hero, Bot);
            }
            Assert.False(UserManager.isGreenFightFinished);

            Shoot(Hero, Bot);
            Shoot(Hero, Bot);
            Assert.True(UserManager.isGreenFightFinished);
            Assert.Equal(BattleType.Green, BattleManager.Type);
        }
        finally
        {
            Object.DestroyImmediate(go);
            AGreenGuider.Reset(true);
            DataPool.Reset();
        }
    }

    [Fact]
    public void RangeScoreComesFromBrokenTargets()
    {
        Status.mode = OfflineEvents.RangeMode;
        FireRange.Reset();
        client.data.ExtraData.power = 0;
        var go = new GameObject("level");
        var harrow = new GameObject("harrow");
        try
        {
            var server = go.AddComponent<RangeServer>();
            var target = harrow.AddComponent<AHarrow>();
            // A far target (rate 2) with the life of two plain shots.
            target.data = new Harrow { hp = 30, score = 15, gunGain = new List<int>() };
            target.scoreRate = 2f;
            target.Init(1);
            var far = (Dictionary<int, AActant>)typeof(RangeServer)
                .GetField("farHarrows", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .GetValue(server);
            far.Add(1, target);

            RangeCommander.Shoot(Hero, Vector3.zero, Vector3.forward, Hit(1));
            RangeCommander.Shoot(Hero, Vector3.zero, Vector3.forward, new List<TargetHit>());
            Assert.True(target.alive);
            RangeCommander.Shoot(Hero, Vector3.zero, Vector3.forward, Hit(1));
            RangeCommander.Shoot(Hero, Vector3.zero, Vector3.forward, Hit(1));

            Assert.False(target.alive);
            Assert.Equal(30, FireRange.score);
            Assert.Equal(1, FireRange.breaks);
            Assert.Equal(4, FireRange.shoots);
            Assert.Equal("50%", FireRange.hitRate);
        }
        finally
        {
            Object.DestroyImmediate(go);
            Object.DestroyImmediate(harrow);
        }
    }

    [Fact]
    public void FighterRebornOnTheOtherSideCountsForThatSideOnly()
    {
        VirtualServer.Add(Born(Hero, 1, 1));
        VirtualServer.Add(Born(Hero, 2, 1));

        Assert.False(VirtualServer.allianceRecords.ContainsKey(Hero));
        Assert.True(VirtualServer.rebelRecords.ContainsKey(Hero));
    }

    /// <summary>The battle scene's level object: its asset loader and Level.</summary>
    static GameObject Scene()
    {
        var go = new GameObject("level");
        go.AddComponent<AssetLoader>();
        go.AddComponent<Level>();
        return go;
    }

    /// <summary>Born as the fight server bears a fighter (its record and its player data), the gun drawn.</summary>
    static void Spawn()
    {
        foreach (BornData born in new[] { Born(Hero, 1, 1), Born(Bot, 2, 3) })
        {
            VirtualServer.Add(born);
            DataPool.AddPlayer(born).PullWeapon(11);
        }
    }

    static BornData Born(int roleid, int side, int stars)
    {
        return new BornData { roleid = roleid, side = side, stars = stars, hp = 40, ac = 0, name = "r" + roleid, equipmap = new Dictionary<int, int> { { 11, OfflineTables.Gun } } };
    }

    /// <summary>
    /// One body hit of the gun (20), handed to Commander as a fighter's offline
    /// behaviour hands it; a killed target is born again, as its server does after the relive wait.
    /// </summary>
    static void Shoot(int shooterid, int targetid)
    {
        Commander.Shoot(shooterid, Vector3.zero, Vector3.forward, Hit(targetid), 0);
        if (VirtualServer.Get(targetid).hp <= 0) Spawn();
    }

    static List<TargetHit> Hit(int targetid)
    {
        return new List<TargetHit> { new TargetHit { targetid = targetid, sd = 1f, hitpart = TargetHit.PART_CHEST } };
    }
}

/// <summary>
/// The game tables the offline servers read: rule 5 (map 7, kill mode, 4 kills, relive on), robot
/// level 1 (half the kills, double damage), a gun and a full-damage body hit, and empty effect,
/// audio, guide and role tables.
/// </summary>
static class OfflineTables
{
    static bool loaded;
    public const int Gun = 1901;

    public static void Load()
    {
        lock (typeof(OfflineTables))
        {
            if (loaded) return;
            loaded = true;
            var tables = new Dictionary<System.Type, object>();
            tables[typeof(MapMgr)] = new MapMgr { Map = new List<Map> { new Map { id = 7, status = 1 } } };
            tables[typeof(GameModeMgr)] = new GameModeMgr { GameMode = new List<GameMode> { new GameMode { id = 1, name = "kill" } } };
            tables[typeof(GameRewardMgr)] = new GameRewardMgr { GameReward = new List<GameReward> { new GameReward { gameId = 5, mapId = 7 } } };
            tables[typeof(GameRuleMgr)] = new GameRuleMgr { GameRule = new List<GameRule> {
                new GameRule { id = 5, mapId = 7, gameMode = 1, winKillCount = 4, round = 1, rebornItem = true, condition = new List<int>() } } };
            tables[typeof(SpecialRuleMgr)] = new SpecialRuleMgr { SpecialRule = new List<SpecialRule> { new SpecialRule { id = 0, num = 4 } } };
            tables[typeof(MemberLimitMgr)] = new MemberLimitMgr { MemberLimit = new List<MemberLimit>() };
            tables[typeof(GameModeFamilyMgr)] = new GameModeFamilyMgr { GameModeFamily = new List<GameModeFamily>() };
            tables[typeof(MapAudioMgr)] = new MapAudioMgr { MapAudio = new List<MapAudio>() };
            tables[typeof(AIMgr)] = new AIMgr { AI = new List<AI>() };
            tables[typeof(RobotDescMgr)] = new RobotDescMgr { RobotDesc = new List<RobotDesc>() };
            tables[typeof(AILevelMgr)] = new AILevelMgr { AILevel = new List<AILevel> {
                new AILevel { id = 1, winKillRatio = 50, damageRatio = 200, rebornTimeRatio = 100, teamates = new List<int>(), enemies = new List<int>() } } };
            tables[typeof(FightEffectMgr)] = new FightEffectMgr { FightEffect = new List<FightEffect>() };
            tables[typeof(AudioGunMgr)] = new AudioGunMgr { AudioGun = new List<AudioGun>() };
            tables[typeof(AudioMgr)] = new AudioMgr { Audio = new List<Audio>() };
            tables[typeof(GameGuideMgr)] = new GameGuideMgr { GameGuide = new List<GameGuide>() };
            tables[typeof(RoleMgr)] = new RoleMgr { Role = new List<Role>() };
            Config.initGameData(tables);
            if (CsRoleMgr.instance == null) CsRoleMgr.InitInstance();
            // Each table can be read once, so the readers take theirs now.
            CsGameRuleMgr rules = CsGameRuleMgr.instance;
            RobotConfigs robots = RobotConfigs.Instance;
            EffectConfigs effects = EffectConfigs.Instance;
            AudioConfigs audios = AudioConfigs.Instance;
            GuideConfigs guides = GuideConfigs.Instance;
            // The weapon tables: a gun of 20 a hit within its range, and a body hit counts in full.
            GameData.instance.itemMap[Gun] = new Item { id = Gun, equipPos = 11 };
            GameData.instance.gunData[Gun] = new Gun { id = Gun, basicDamage = 20, effectiveRange = 10 };
            var coefficients = (Dictionary<int, DamageCoefficient>)typeof(GameData)
                .GetField("coefficients", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .GetValue(GameData.instance);
            coefficients[TargetHit.PART_CHEST] = new DamageCoefficient { hitPartId = TargetHit.PART_CHEST, Coefficient = 1f };
        }
    }
}
