// The lobby's equipment jobs as the program joins them: the request through the manager method (or dialog
// click) a window calls, read off the wire by the test's server peer, and the server's answer pushed back
// and run on the main thread, checked in the state the windows read.
using System;
using System.Collections.Generic;
using System.Reflection;
using com.syvanex.data;
using com.syvanex.equip;
using com.syvanex.item;
using com.syvanex.shop;
using UnityEngine;
using Xunit;
using Item = com.syvanex.item.Item;
using ItemData = com.syvanex.data.Item;
using EquipGroup = com.syvanex.equip.EquipGroup;

/// <summary>
/// The managers are static, so these tests run one at a time within the collection.
/// </summary>
[Collection("Equipment")]
public class EquipmentJobTests
{
    const int Rifle = 1101, Rifle2 = 1102, Armor = 4001, RiflePiece = 3002, GunPiece = 3001, Medic = 102;

    public EquipmentJobTests()
    {
        // Load fills the tables once per process and adds to whatever other tests loaded.
        EquipTables.Load();
        UserManager.Reset();
        DepotManager.Initialize();
        // The login burst's first message replaces every loadout and actor; one rifle in tab 0, police 101, terrorist 201.
        EquipManager.Response(new ScEquipGroup(new EquipGroup(0, new List<Equip> { new Equip(new Dictionary<int, int> { { 11, Rifle } }, 0) },
            new Dictionary<int, int> { { 101, 0 } }, new Dictionary<int, int> { { 201, 0 } }, 101, 201, new Dictionary<int, int>(), 0)));
    }

    [Fact]
    public void LoginBurstFillsLoadoutsAccessoriesAndPackage()
    {
        using (var gs = new ServerPeer())
        {
            gs.Push(new ScEquipGroup(new EquipGroup(0, new List<Equip> { new Equip(new Dictionary<int, int> { { 11, Rifle }, { 21, Armor } }, 0) },
                new Dictionary<int, int> { { Medic, 0 } }, new Dictionary<int, int>(), Medic, 999, new Dictionary<int, int>(), 0)));
            var subjoins = new SubjoinMap();
            subjoins.subjoins[1] = 7001;
            gs.Push(new ScSubjoinList(new Dictionary<int, SubjoinMap> { { Medic, subjoins } }));
            gs.Push(new ScPackageSync(ScPackageSync.SYNC_ALL, new LinkedList<Item>(new[] { new Item(Rifle, 0, 0, 0, 10), new Item(Armor, 0, 0, 0, 50) })));

            Assert.Equal(Armor, EquipManager.GetEquipId(0, 21));
            // 5 + rifle 10x3 + armour 10 + star score 8.
            Assert.Equal(53, EquipManager.getEquipScore(0).score);
            // Apart from id and name, the two rifle rows differ only in subType, 16 and 10. The
            // Snipe flag switches between them.
            Assert.True(EquipManager.HasEquip(EquipCondition.Snipe));
            Assert.Equal(Medic, EquipManager.defaultPoliceactor);
            Assert.Equal(201, EquipManager.defaultTerristactor);   // 999 is not owned
            Assert.Equal(7001, DepotManager.GetSubjoin(Medic, 1));
            Assert.Equal(1, DepotManager.GetItemCount(Armor));
            // Model 50 stands at version 1 because the held rifle is the version 1 part row.
            Assert.Equal(1, DepotManager.GetCurrentVersion(50));
        }
    }

    [Fact]
    public void StoreBuyIsSentOnlyWhenTheGemsCoverIt()
    {
        using (var gs = new ServerPeer())
        {
            int bought = 0;
            Action<int> onBuy = id => bought = id;
            DepotManager.onBuySuccess += onBuy;
            try
            {
                // Reset leaves no gems, so no CsBuy goes out here. The first CsBuy read below must
                // therefore be the armour's.
                ClickMyBuy(EquipTables.RifleShop);      // 100 gems, none held: refused here
                // 100 gems exactly match the armour's price of 100, so a price equal to the gems
                // held is enough.
                gs.Push(new ScAcountSync(100, 0, 0));
                ClickMyBuy(EquipTables.ArmorShop);

                var cs = gs.Next<CsBuy>();
                Assert.Equal(EquipTables.ArmorShop.id, cs.id);
                Assert.Equal(1, cs.count);
                // onBuySuccess reports the shop id from the answer, not the item id.
                gs.Push(new ScBuyRet(cs.id, 0, 0, 0, 0));
                Assert.Equal(EquipTables.ArmorShop.id, bought);
            }
            finally
            {
                DepotManager.onBuySuccess -= onBuy;
            }
        }
    }

    [Fact]
    public void LoadoutSlotChangeReachesTheEquipManager()
    {
        using (var gs = new ServerPeer())
        {
            // SetActiveEquip only sends the request. The slot changes when ScEquipChange comes
            // back.
            DepotManager.SetActiveEquip(0, 11, Rifle2);
            var cs = gs.Next<CsEquip>();
            Assert.Equal(new[] { 0, 11, Rifle2 }, new[] { cs.tab, cs.position, cs.weaponid });

            var lobby = Lobby();   // in the lobby MainUI is up: the change is applied at once
            try
            {
                gs.Push(new ScEquipChange(cs.tab, cs.position, cs.weaponid));
                Assert.Equal(Rifle2, EquipManager.GetEquipId(0, 11));
                Assert.False(EquipManager.HasEquip(EquipCondition.Snipe));   // the new gun is no sniper
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(lobby);
            }
        }
    }

    [Fact]
    public void SlotChangeMadeOutsideTheLobbyIsAppliedOnceTheLobbyIsUp()
    {
        using (var gs = new ServerPeer())
        {
            gs.Push(new ScEquipChange(0, 11, Rifle2));   // no MainUI (a battle scene): it waits
            Assert.Equal(Rifle, EquipManager.GetEquipId(0, 11));
            var lobby = Lobby();
            // MainUI starts on the next player-loop step, so held changes show up only after
            // Settle.
            gs.Settle();
            Assert.Equal(Rifle2, EquipManager.GetEquipId(0, 11));

            gs.Push(new ScEquipChange(0, 11, Rifle));    // changed again in the lobby
            UnityEngine.Object.DestroyImmediate(lobby);
            lobby = Lobby();                             // back in the lobby after the next battle
            gs.Settle();
            UnityEngine.Object.DestroyImmediate(lobby);
            Assert.Equal(Rifle, EquipManager.GetEquipId(0, 11));
        }
    }

    [Fact]
    public void RemovingTheOnlySniperClearsItsFlagAndRescoresTheTab()
    {
        using (var gs = new ServerPeer())
        {
            var lobby = Lobby();
            try
            {
                gs.Push(new ScEquipChange(0, 11, -1));   // a negative weapon id takes the rifle out of tab 0
                Assert.Equal(-1, EquipManager.GetEquipId(0, 11));
                Assert.False(EquipManager.HasEquip(EquipCondition.Snipe));
                Assert.Equal(5, EquipManager.getEquipScore(0).score);   // the empty tab's base score
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(lobby);
            }
        }
    }

    [Fact]
    public void BoughtActorBecomesOwnedAndDefault()
    {
        using (var gs = new ServerPeer())
        {
            // The actor becomes owned only on ScBuyActorRet. Medic is camp 1, so it becomes the
            // police default.
            EquipManager.BuyActor(Medic);
            Assert.Equal(Medic, gs.Next<CsBuyActor>().id);
            gs.Push(new ScBuyActorRet(Medic, 0, 0));
            Assert.True(EquipManager.IsOwnedActor(Medic));
            Assert.Equal(Medic, EquipManager.defaultPoliceactor);

            EquipManager.GoChooseActor(101);
            Assert.Equal(101, gs.Next<CsSetDefaultActor>().actorid);
            // The answer carries both camps' defaults, police 101 and terrorist 201.
            gs.Push(new ScSetDefaultActor(101, 201, 0));
            Assert.Equal(101, EquipManager.defaultPoliceactor);
        }
    }

    [Fact]
    public void PartIsBoughtUntilItsStockIsFull()
    {
        using (var gs = new ServerPeer())
        {
            gs.Push(new ScPackageSync(ScPackageSync.SYNC_ALL, new LinkedList<Item>(new[] { new Item(Rifle, 0, 0, 0, 10) })));
            // 8 rifle parts are held against maxHolding 8, so only the Rifle II buy may reach the
            // wire.
            gs.Push(new ScPartsInfo(new Dictionary<int, int> { { Rifle, 8 } }, new Dictionary<int, int>()));
            var go = new GameObject("TransformDetail");
            // Components added to an inactive object do not get Awake or Start from Unity.
            go.SetActive(false);   // no scene art
            var detail = go.AddComponent<TransformDetail>();
            detail.SetDataSource(Rifle);    // 8 of 8 held: refused
            detail.OnBuy(go);
            detail.SetDataSource(Rifle2);
            detail.OnBuy(go);
            // The request was already sent by the click, so destroying the window first does not
            // lose it.
            UnityEngine.Object.DestroyImmediate(go);
            Assert.Equal(Rifle2, gs.Next<CsBuyParts>().gunid);
            gs.Push(new ScBuyParts(0, 1));
            Assert.Equal(1, ResearchManager.GetPartCount(Rifle2));
        }
    }

    [Fact]
    public void GunPromotesToItsNextVersionAndResearchProgresses()
    {
        using (var gs = new ServerPeer())
        {
            // The 5 rifle pieces meet the parts = 5 of the version 1 row. Promoting model 50
            // therefore targets its version 2 gun, 1102.
            gs.Push(new ScPackageSync(ScPackageSync.SYNC_ALL, new LinkedList<Item>(new[] { new Item(Rifle, 0, 0, 0, 10), new Item(RiflePiece, 0, 0, 5, 0) })));
            Strengthener.PromoteType = 50;
            Assert.True(Strengthener.GoPromote());
            var cs = gs.Next<CsTransform>();
            Assert.Equal(new[] { Rifle, Rifle2 }, new[] { cs.gunid, cs.newgunid });
            gs.Push(new ScTransform(Rifle2));
            Assert.Equal(2, DepotManager.GetCurrentVersion(50));
            Assert.Equal(2, Strengthener.VersionType);

            // 30 study points are needed before GoProgress(30) is allowed to send.
            gs.Push(new ScStudyPointSync(30));
            Assert.True(Strengthener.GoProgress(30));
            Assert.Equal(Rifle2, gs.Next<CsGunResearch>().gunid);
            gs.Push(new ScGunResearch(Rifle2, 3));
            Assert.Equal(3, Strengthener.GetGunProgress(Rifle2));
        }
    }

    [Fact]
    public void PartFittedThroughTheAddDialogJoinsTheGun()
    {
        using (var gs = new ServerPeer())
        {
            var go = new GameObject("PartAddDialog");
            go.SetActive(false);   // no scene art: the dialog's own Start wires its buttons
            try
            {
                var dialog = go.AddComponent<PartAddDialog>();
                dialog.addTipOkBtn = go.AddComponent<UIEventListener>();
                dialog.addTipCloseBtn = go.AddComponent<UIEventListener>();
                dialog.gunId = Rifle;
                dialog.partId = 6001;
                // Start is called by hand because an inactive object never gets it.
                dialog.Start();
                dialog.addTipOkBtn.onClick(go);

                var cs = gs.Next<CsAddPart>();
                Assert.Equal(new[] { Rifle, 6001 }, new[] { cs.gunid, cs.partid });
                gs.Push(new ScAddPart(cs.gunid, cs.partid));
                Assert.Contains(6001, PartWindow.GetGunParts(Rifle));
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(go);
            }
        }
    }

    [Fact]
    public void EnoughChipsAreFusedIntoTheirGun()
    {
        using (var gs = new ServerPeer())
        {
            int fused = 0;
            Action<int> onFusion = id => fused = id;
            Strengthener.GunFusion += onFusion;
            try
            {
                // Adding 10 chips meets the fusion's number of 10. The client sends CsPartsHecheng
                // on its own, with no call from the test.
                gs.Push(new ScPackageSync(ScPackageSync.SYNC_ADD, new LinkedList<Item>(new[] { new Item(GunPiece, 0, 0, 10, 0) })));
                Assert.Equal(GunPiece, gs.Next<CsPartsHecheng>().partsid);
                gs.Push(new ScPartsHecheng(GunPiece, 10, 1201));
                // GunFusion reports the chips' id, not the fused gun 1201.
                Assert.Equal(GunPiece, fused);
            }
            finally
            {
                Strengthener.GunFusion -= onFusion;
            }
        }
    }

    [Fact]
    public void SlotMachineStartsOnlyWithTheStakeInHonor()
    {
        using (var gs = new ServerPeer())
        {
            Strengthener.DoStake(1, 200);   // honor, 200 = 2 bets of the default 100
            // No honor is held yet, so the start is refused and nothing is sent.
            Assert.False(Strengthener.GoStart(1, false));
            // The third count is honor. 200 covers the stake of 2 bets.
            gs.Push(new ScAcountSync(0, 0, 200));
            Assert.True(Strengthener.GoStart(1, false));
            var cs = gs.Next<CsSlotMachineStart>();
            Assert.Equal(new[] { 1, 2 }, new[] { cs.moneytype, cs.multiple });

            gs.Push(new ScSlotMachineStart(2, new List<int> { 5, 5, 7 }));
            Assert.Equal(2, Strengthener.multiple);
            // A pair needs two equal reels: 5 shows twice, 7 once.
            Assert.True(Strengthener.HasPair(5));
            Assert.False(Strengthener.HasPair(7));
        }
    }

    /// <summary>The confirm dialog's "buy" click, without its scene art (Awake needs the buttons).</summary>
    static void ClickMyBuy(Shop shop)
    {
        var go = new GameObject("ConfirmBuy");
        go.SetActive(false);
        try
        {
            var dialog = go.AddComponent<ConfirmBuyDialog>();
            ConfirmBuyDialog.shopData = shop;
            // OnMyBuy is private, so it is invoked by reflection. The static shopData is cleared
            // in finally so it does not leak into later tests.
            typeof(ConfirmBuyDialog).GetMethod("OnMyBuy", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { go });
        }
        finally
        {
            ConfirmBuyDialog.shopData = null;
            UnityEngine.Object.DestroyImmediate(go);
        }
    }

    /// <summary>The lobby scene's MainUI, without its scene art; it starts on the next player-loop step.</summary>
    static GameObject Lobby()
    {
        BattleManager.Type = BattleType.None;   // as after login, not back from a battle type's window
        var go = new GameObject("MainUI");
        go.AddComponent<MainUI>();
        return go;
    }
}

/// <summary>
/// The item, shop, part, fusion, role and star-score rows these jobs read: a sniper rifle (model 50,
/// versions 1 and 2, promoted with 5 pieces), an armour, a gun fused from 10 chips, the Medic actor, the global config.
/// Added beside whatever tables other tests load.
/// </summary>
static class EquipTables
{
    static bool loaded;
    public static Shop RifleShop, ArmorShop;

    public static void Load()
    {
        lock (typeof(EquipTables))
        {
            // loaded and the lock make Load idempotent across tests and threads.
            if (loaded) return;
            loaded = true;
            var field = typeof(Config).GetField("gameDatas", BindingFlags.NonPublic | BindingFlags.Static);
            var tables = (Dictionary<Type, object>)field.GetValue(null);
            // A null table dictionary means no test has loaded the game data yet. Otherwise the
            // rows join the existing tables.
            if (tables == null)
            {
                tables = new Dictionary<Type, object>();
                Config.initGameData(tables);
            }
            GameData data = GameData.instance;
            foreach (var item in new[] {
                new ItemData { id = 1101, name = "Rifle", equipPos = 11, subType = 16, star = 1, slot = 2, modelType = 50, durability = 100 },
                new ItemData { id = 1102, name = "Rifle II", equipPos = 11, subType = 10, star = 1, slot = 2, modelType = 50, durability = 100 },
                new ItemData { id = 1201, name = "Chip gun", equipPos = 11, subType = 10, modelType = 60 },
                new ItemData { id = 3001, name = "Chip", subType = 99 },
                new ItemData { id = 3002, name = "Rifle piece", subType = 99 },
                new ItemData { id = 4001, name = "Armour", equipPos = 21, subType = 30, star = 1, durability = 500 } })
                data.itemMap[item.id] = item;
            RifleShop = new Shop { id = 501, itemId = 1101, gem = 100 };
            ArmorShop = new Shop { id = 502, itemId = 4001, gem = 100 };
            data.shopItems[RifleShop.id] = RifleShop;
            data.shopItems[ArmorShop.id] = ArmorShop;
            data.fusions[3001] = new Fusion { partsId = 3001, itemId = 1201, number = 10 };
            tables[typeof(GlobalConfigMgr)] = new GlobalConfigMgr { GlobalConfig = new GlobalConfig { maxRoom = 50, pveLevelIdEndless = 9001 } };

            tables[typeof(StarScoreMgr)] = new StarScoreMgr { StarScore = new List<StarScore> { new StarScore { star = 1, itemScore = 10, starScore = 8 } } };
            tables[typeof(ResearcherMgr)] = new ResearcherMgr { Researcher = new List<Researcher>() };
            tables[typeof(PartsMgr)] = new PartsMgr { Parts = new List<Part> {
                new Part { id = 1101, modelType = 50, version = 1, parts = 5, pieceId = 3002, maxHolding = 8 },
                new Part { id = 1102, modelType = 50, version = 2, parts = 5, pieceId = 3002, maxHolding = 8 } } };
            // Each table can be read once, so the readers take theirs now.
            CsEquipScoreMgr scores = CsEquipScoreMgr.instance;
            CsGlobalConfig global = CsGlobalConfig.instance;
            ResearchData.GetPart(0);
            // The role table is created only if no other test made it, so roles other tests added
            // are kept.
            if (CsRoleMgr.instance == null)
            {
                tables[typeof(RoleMgr)] = new RoleMgr { Role = new List<Role>() };
                CsRoleMgr.InitInstance();
            }
            foreach (var role in new[] {
                new Role { id = 101, camp = 1, name = "Police" },
                new Role { id = 102, camp = 1, name = "Medic", gem = 300, time = 86400 },
                new Role { id = 201, camp = 2, name = "Rebel" } })
                CsRoleMgr.instance.roles[role.id] = role;
            // The confirm dialog reads the shop's sale rate from RechargeManager, whose tables the recharge tests fill.
            RechargeTables.Load();
        }
    }
}
