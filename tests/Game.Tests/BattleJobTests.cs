// Room, battle, reward and player jobs run through the managers the windows call, with the server's answers
// pushed through ServerPeer as the client receives them; a second ServerPeer plays the room server for RoomServer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using client;
using com.syvanex.data;
using com.syvanex.fight;
using com.syvanex.gclient;
using com.syvanex.generial;
using com.syvanex.io;
using com.syvanex.room;
using com.syvanex.shop;
using com.syvanex.user;
using UnityEngine;
using Xunit;

public class BattleJobTests
{
    // The shield bar (InvincibleProgress) for a shield shorter than its 0.3 s close.
    [Fact]
    public void ShortShieldBarFillsAndHides()
    {
        var go = new GameObject("shield");
        go.SetActive(false);
        var bar = go.AddComponent<InvincibleProgress>();
        bar.slider = go.AddComponent<UISlider>();
        bar.Show(0.2f);
        go.SetActive(true);
        for (int i = 0; i < 40 && go.activeSelf; i++) PlayerLoop.Step(0.05f);
        Assert.False(go.activeSelf);
        Assert.Equal(1f, bar.slider.sliderValue);
        UnityEngine.Object.Destroy(go);
    }

    // Item mode's skill bar: with one slot filled, two skills picked up before their icons load take the two slots.
    [Fact]
    public void TwoSkillsPickedUpWhileIconsLoadTakeBothSlots()
    {
        var go = new GameObject("ItemModePanel");
        go.SetActive(false);
        var panel = go.AddComponent<ItemModePanel>();
        panel.skillBtnObjs = new[] { new GameObject("skill0"), new GameObject("skill1") };
        panel.skillBtnSprites = new[] { panel.skillBtnObjs[0].AddComponent<UITexture>(), panel.skillBtnObjs[1].AddComponent<UITexture>() };
        panel.skillLabels = new[] { panel.skillBtnObjs[0].AddComponent<UILabel>(), panel.skillBtnObjs[1].AddComponent<UILabel>() };
        panel.skillSlider = go.AddComponent<SkillSlider>();
        panel.skillSlider.slider = go.AddComponent<UISlider>();
        panel.buffObj = new GameObject("buff");
        panel.buffIcon = panel.buffObj.AddComponent<UITexture>();
        go.SetActive(true);
        try
        {
            ItemModeLogic.AddSkill(new Prop { name = "Rocket", icon = "rocket" });
            BootJobTests.StepUntil(() => panel.skillLabels[0].text == "Rocket");
            ItemModeLogic.AddSkill(new Prop { name = "Teleport", icon = "teleport" });
            ItemModeLogic.AddSkill(new Prop { name = "Trap", icon = "trap" });
            BootJobTests.StepUntil(() => panel.skillLabels[0].text != "Rocket");
            // The icons finish in either order; the oldest skill is the one dropped.
            var shown = new[] { panel.skillLabels[0].text, panel.skillLabels[1].text };
            Array.Sort(shown);
            Assert.Equal(new[] { "Teleport", "Trap" }, shown);
            Assert.True(panel.skillBtnObjs[1].activeSelf);
        }
        finally
        {
            ItemModeLogic.Reset();
            foreach (var obj in panel.skillBtnObjs) UnityEngine.Object.DestroyImmediate(obj);
            UnityEngine.Object.DestroyImmediate(panel.buffObj);
            UnityEngine.Object.DestroyImmediate(go);
        }
    }

    // Create a room from the lobby, get ready (OperPanel), change side (BattleSide), quit (TableWindow).
    [Fact]
    public void RoomIsCreatedThenReadiedSidedAndQuit()
    {
        FightManager.Initialize();
        CurrentRoom.instance.Clear();
        UserManager.Reset();
        new ScUserInfo(1001, new Property { name = "Ann" }).run();
        int created = 0, quit = 0;
        Action onCreated = () => created++, onQuit = () => quit++;
        FightManager.onRoomCreated += onCreated;
        FightManager.onQuit += onQuit;
        try
        {
            using (var gs = new ServerPeer())
            {
                FightManager.CreateRoom(3);
                Assert.Equal(3, gs.Next<CsCreateRoom>().line);
                gs.Push(new ScCreateRoomRes(-1));   // refused: no room is taken
                Assert.Equal(0, created);
                gs.Push(new ScCreateRoomRes(77));
                Assert.Equal(77, CurrentRoom.instance.id);
                Assert.Equal(1, created);

                var me = new ScAddPlayer { roleid = 1001 };   // the room seats its owner
                me.playerinfo.side = RoomInfo.SIDE_POLISE;
                gs.Push(me);
                Assert.Equal(RoomInfo.SIDE_POLISE, CurrentRoom.instance.selfSide);

                FightManager.Ready(1, CurrentRoom.instance.id);
                var ready = gs.Next<CsSetReadyState>();
                Assert.Equal(new[] { 1, 77 }, new[] { ready.ready, ready.roomid });
                FightManager.ChangeSide(RoomInfo.SIDE_TERRIST, CurrentRoom.instance.id);
                Assert.Equal(RoomInfo.SIDE_TERRIST, gs.Next<CsChangeSide>().side);
                FightManager.Quit(CurrentRoom.instance.id);
                var cs = gs.Next<CsQuit>();
                Assert.Equal(77, cs.roomid);
                gs.Push(cs);   // the server echoes the quit
                Assert.Equal(1, quit);
            }
        }
        finally
        {
            FightManager.onRoomCreated -= onCreated;
            FightManager.onQuit -= onQuit;
            CurrentRoom.instance.Clear();
            UserManager.Reset();
        }
    }

    // List and join: a locked room of the line's list is not joined without its password; an open one is.
    [Fact]
    public void LockedRoomOfTheListWaitsForItsPasswordAndAnOpenOneIsJoined()
    {
        OfflineTables.Load();   // level 5 on map 7
        FightManager.Initialize();
        CurrentRoom.instance.Clear();
        int joined = 0;
        Action onJoined = () => joined++;
        FightManager.onJoinSuccess += onJoined;
        try
        {
            using (var gs = new ServerPeer())
            {
                FightManager.RequestRoomList(2);
                Assert.Equal(2, gs.Next<CsRoomList>().lineidx);
                gs.Push(new ScRoomList(2, new List<RoomStatus> { Room(31, RoomInfo.FLAG_PASSWORD), Room(32, 0) }));
                Assert.Equal(2, CurrentRoom.lineid);

                FightManager.JoinRoom(31);   // opens the password prompt instead
                FightManager.JoinRoom(32);
                Assert.Equal(32, gs.Next<CsJoinRoom>().roomid);
                gs.Push(new ScJoinRoomRes(32, 0));
                Assert.Equal(32, CurrentRoom.instance.id);
                Assert.Equal(1, joined);
            }
        }
        finally
        {
            FightManager.onJoinSuccess -= onJoined;
            CurrentRoom.instance.Clear();
        }
    }

    // Spectating: the server's wait-queue notice reaches OBWait.Queue (LobbyWindow) while the modals are blocked.
    [Fact]
    public void SpectateWaitNoticeWhileModalsAreBlockedShowsNoWaitScreen()
    {
        ModalMgr.Blocking = true;
        try
        {
            OBWait.Queue(31, 5, 2, 1);
            Assert.Null(ModalMgr.Load("OBWait"));
        }
        finally
        {
            ModalMgr.Blocking = false;
        }
    }

    static RoomStatus Room(int roomid, int flags)
    {
        var room = new RoomStatus { roomid = roomid, memberscount = 1 };
        room.roominfo.levelid = 5;
        room.roominfo.playerlimits = 8;
        room.roominfo.flags = flags;
        return room;
    }

    // The game server sends the room's log-in; the battle's start connects RoomServer, which pings and logs in
    // with the token. Then the room server's score line and round wins; round wins count only without relive.
    [Fact]
    public void RoomServerScoresPlayersAndCountsRoundWinsWithoutRelive()
    {
        OfflineTables.Load();   // rule 5 is a relive (kill) battle
        Status.online = true;
        DataPool.Reset();
        CurrentRoom.instance.Clear();
        CurrentRoom.instance.id = 77;
        CurrentRoom.instance.SynRoomInfo(new RoomInfo { levelid = 5 });
        Status.PoliceWins = Status.TerristWins = 0;
        var rs = (ConnectionServer)typeof(GsServer).Assembly.GetType("RoomServer").GetField("Instance").GetValue(null);
        var token = new Octets(new byte[] { 7, 9 });
        var go = new GameObject("level");
        try
        {
            go.AddComponent<Level>();
            DataPool.AddPlayer(new BornData { roleid = 501, side = 1, hp = 100, name = "ann", equipmap = new Dictionary<int, int>() });
            using (var gs = new ServerPeer())
            using (var room = new ServerPeer(rs, port => { gs.Push(new ScLoginRoom(77, "127.0.0.1", port, token, 5)); rs.CreateConnection(10); }))
            {
                for (int i = 0; i < 5; i++) room.Push(new ScPing(0));
                Assert.Equal(token, room.Next<CsLogin>().token);
                room.Push(new ScLoginRet(0));
                Assert.Equal(0, room.LoginCode);

                room.Push(new ScScore(501, 3, 1, 90));
                Assert.Equal(90, DataPool.GetPlayerData(501).score);
                Assert.Equal(3, DataPool.GetPlayerData(501).killnum);

                room.Push(new ScWinRound(2, 1));
                Assert.Equal(0, Status.PoliceWins);
                CurrentRoom.instance.SynRoomInfo(new RoomInfo { levelid = 404 });   // no table rule: a round battle
                room.Push(new ScWinRound(2, 1));
                Assert.Equal(2, Status.PoliceWins);
                Assert.Equal(1, Status.TerristWins);
            }
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(go);
            Status.online = false;
            CurrentRoom.instance.Clear();
            DataPool.Reset();
        }
    }

    // A room link that drops during its five pings leaves no delay behind; the next link's RTT is its own.
    [Fact]
    public void RoomServerRttOfANewLinkCountsOnlyItsOwnPings()
    {
        OfflineTables.Load();
        Status.online = true;
        DataPool.Reset();
        CurrentRoom.instance.Clear();
        CurrentRoom.instance.id = 77;
        CurrentRoom.instance.SynRoomInfo(new RoomInfo { levelid = 5 });
        var rs = (ConnectionServer)typeof(GsServer).Assembly.GetType("RoomServer").GetField("Instance").GetValue(null);
        var token = new Octets(new byte[] { 7, 9 });
        var go = new GameObject("level");
        try
        {
            go.AddComponent<Level>();
            using (var gs = new ServerPeer())
            {
                using (var room = new ServerPeer(rs, port => { gs.Push(new ScLoginRoom(77, "127.0.0.1", port, token, 5)); rs.CreateConnection(10); }))
                {
                    System.Threading.Thread.Sleep(1000);
                    room.Push(new ScPing(0));   // one slow ping, then the link drops
                }
                using (var room = new ServerPeer(rs, port => { gs.Push(new ScLoginRoom(77, "127.0.0.1", port, token, 5)); rs.CreateConnection(10); }))
                {
                    for (int i = 0; i < 5; i++) room.Push(new ScPing(0));
                    room.Next<CsLogin>();
                    Assert.True(DataPool.initRtti < 150, "RTT " + DataPool.initRtti + " ms");
                }
            }
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(go);
            Status.online = false;
            CurrentRoom.instance.Clear();
            DataPool.Reset();
        }
    }

    // The endless lobby's create button, then a PvE reward lottery draw.
    [Fact]
    public void EndlessRoomIsCreatedAndPveLotteryDrawUsesATime()
    {
        int endless = Tables.EndlessLevel();
        FightManager.ClearLotteryReward();
        FightManager.PveLotteryRewardTimes = 2;
        int rewarded = 0;
        Action<int> onRewarded = res => rewarded = res;
        FightManager.PveLotteryRewarded += onRewarded;
        try
        {
            using (var gs = new ServerPeer())
            {
                FightManager.CreateEndlessRoom();
                var fight = gs.Next<CsPveFight>();
                Assert.Equal(endless, fight.levelid);
                Assert.Equal(1, fight.needcreate);

                Assert.True(FightManager.RequestLotteryReward(1));
                Assert.False(FightManager.RequestLotteryReward(1));   // one draw in flight
                Assert.Equal(1, gs.Next<CsPveLotteryReward>().boxtype);
                gs.Push(new ScPveLotteryReward(3));
                Assert.Equal(3, rewarded);
                Assert.Equal(1, FightManager.PveLotteryRewardTimes);
                Assert.False(FightManager.PveLotteryRequesting);
            }
        }
        finally
        {
            FightManager.PveLotteryRewarded -= onRewarded;
            FightManager.ClearLotteryReward();
        }
    }

    // The fight's reward detail, then repairing what the fight wore out (RewardDialog's repair button).
    [Fact]
    public void FightDetailArrivesAndRepairClearsItsCost()
    {
        CurrentRoom.Destroy();
        int details = 0, repaired = 0;
        Action onDetail = () => details++, onRepair = () => repaired++;
        FightManager.onSelfFightDetail += onDetail;
        FightManager.onRepairLastEquip += onRepair;
        try
        {
            using (var gs = new ServerPeer())
            {
                gs.Push(new ScSelfFightDetail(40, 0, 0, 300, 0, 2, 0, new Dictionary<int, int>(), 120, 60, 0, 0));
                Assert.Equal(1, details);
                Assert.Equal(120, CurrentRoom.selfFightDetail.reparecost);

                FightManager.RepairLastEquips();
                gs.Next<CsRepareLastEquips>();
                gs.Push(new ScRepareLastEquipsRet(0));
                Assert.Equal(0, CurrentRoom.selfFightDetail.reparecost);
                Assert.Equal(1, repaired);
            }
        }
        finally
        {
            FightManager.onSelfFightDetail -= onDetail;
            FightManager.onRepairLastEquip -= onRepair;
            CurrentRoom.Destroy();
        }
    }

    // The repair list that the reward dialog queues; once all is repaired it shows close only, and shown again
    // for a new list it offers repair and cancel again.
    [Fact]
    public void RepairListShownAgainOffersRepairAndCancel()
    {
        var go = new GameObject("RepairListDialog");
        go.SetActive(false);
        try
        {
            var dlg = go.AddComponent<RepairListDialog>();
            Func<string, GameObject> child = name => { var c = new GameObject(name); c.transform.parent = go.transform; return c; };
            dlg.repairs = child("list").AddComponent<RepairListMgr>();
            dlg.repair = child("repair").AddComponent<UIButton>();
            dlg.cancel = child("cancel").AddComponent<UIButton>();
            dlg.close = child("close").AddComponent<UIButton>();
            dlg.price = child("price").AddComponent<UILabel>();
            RepairListDialog.repairItems.Clear();
            RepairListDialog.repairItems.Add(new RepairItemData { item = new com.syvanex.item.Item(9901, 0, 0, 0, 10) });
            dlg.repairs.SetDataSouce(RepairListDialog.repairItems);
            go.SetActive(true);
            EquipManager.Response(new com.syvanex.equip.ScRepairItemRet(9901, 0, 30));
            Assert.True(dlg.close.gameObject.activeSelf);
            Assert.False(dlg.repair.gameObject.activeSelf);

            go.SetActive(false);   // hidden, then shown again for a new list
            go.SetActive(true);
            Assert.True(dlg.repair.gameObject.activeSelf);
            Assert.True(dlg.cancel.gameObject.activeSelf);
            Assert.False(dlg.close.gameObject.activeSelf);
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(go);
            RepairListDialog.repairItems.Clear();
        }
    }

    // Report a player (Warrior's menu) and start a vote-kick that the room carries.
    [Fact]
    public void ReportAndVoteKickReachTheServerAndTheFinalVoteKicks()
    {
        Status.online = true;
        VoteManager.Destroy();
        CurrentRoom.instance.Clear();
        CurrentRoom.instance.id = 88;
        try
        {
            using (var gs = new ServerPeer())
            {
                ClientManager.Report(2, 602, "aimbot");
                var report = gs.Next<CsReport>();
                Assert.Equal(new[] { 2, 602, 88 }, new[] { report.reason, report.criminalid, report.roomid });

                VoteManager.VoteKickout(602, 3);
                var vote = gs.Next<CsVoteKickout>();
                Assert.Equal(new[] { 88, 602, 3 }, new[] { vote.roomid, vote.kickoutid, vote.reason });
                gs.Push(new ScVoteKickoutInfo(1001, 602, 3, 2, 30));
                Assert.True(VoteManager.VoteRole(602));
                gs.Push(new ScVoteKickoutFinal(602, 1));
                Assert.Null(VoteManager.Info);
                Assert.True(VoteManager.IsKickOut(602));
            }
        }
        finally
        {
            Status.online = false;
            VoteManager.Destroy();
            CurrentRoom.instance.Clear();
        }
    }

    // Rename through RenameDialog's confirm button, then the server's answer.
    [Fact]
    public void RenameDialogSendsTheNameAndTheAnswerRenamesTheRole()
    {
        UserManager.Reset();
        new ScUserInfo(1001, new Property { name = "Ann" }).run();
        var go = new GameObject("ChangeName");
        go.SetActive(false);
        var dialog = go.AddComponent<RenameDialog>();
        dialog.confirm = new GameObject("confirm");
        dialog.close = new GameObject("close");
        dialog.dice = new GameObject("dice");
        dialog.input = go.AddComponent<UIInput>();
        try
        {
            using (var gs = new ServerPeer())
            {
                go.SetActive(true);
                dialog.RenameType = RenameDialog.Type.BUY;
                dialog.input.text = "Bob";
                UIEventListener.Get(dialog.confirm).onClick(dialog.confirm);
                Assert.Equal("Bob", gs.Next<CsChangeName>().rolename);

                gs.Push(new ScChangeName(ScChangeName.ERR_DUPLICATENAME, "Bob"));
                Assert.Equal("Ann", UserManager.UserName);
                gs.Push(new ScChangeName(ScChangeName.ERR_SUCCESS, "Bob"));
                Assert.Equal("Bob", UserManager.UserName);
            }
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(go);
            UnityEngine.Object.DestroyImmediate(dialog.confirm);
            UnityEngine.Object.DestroyImmediate(dialog.close);
            UnityEngine.Object.DestroyImmediate(dialog.dice);
            UserManager.Reset();
        }
    }

    // Other players and the icon: a player's card is asked for and kept for ViewModal; a chosen icon is set on its echo.
    [Fact]
    public void OtherPlayersProfileIsKeptAndOwnIconSetOnItsEcho()
    {
        UserManager.Reset();
        ViewManager.Initialize();
        new ScUserInfo(1001, new Property { name = "Ann", iconid = 1 }).run();
        try
        {
            using (var gs = new ServerPeer())
            {
                ViewManager.View(602);
                Assert.Equal(602, gs.Next<CsGetRoleInfo>().roleid);
                gs.Push(new ScGetRoleInfo { roleid = 602, name = "Eve", rank = 30 });
                Assert.Equal("Eve", ViewManager.RoleInfo.name);

                gs.Push(new ChangeIcon(7));   // what HeadIconSelectDialog sent, echoed once set
                Assert.Equal(7, UserManager.userInfo.pro.iconid);
            }
        }
        finally
        {
            ViewManager.Initialize();
            UserManager.Reset();
        }
    }

    // A present arrives and is claimed; the server's give count opens or closes giving.
    [Fact]
    public void PresentArrivesIsClaimedAndGiveTimesGateGiving()
    {
        GiftManager.presents.Clear();
        int changed = 0;
        Action<int> onChanged = id => changed = id;
        GiftManager.PresentChanged += onChanged;
        try
        {
            using (var gs = new ServerPeer())
            {
                gs.Push(new ScGetItemPresent(new PresentInfo(1, "Ann", 2001, 1, 0, 55)));
                Assert.True(GiftManager.presents.ContainsKey(55));
                Assert.Equal(55, changed);
                changed = 0;
                gs.Push(new ScReceivePresent(ScReceivePresent.SUCCESS, 55));
                Assert.False(GiftManager.presents.ContainsKey(55));
                Assert.Equal(55, changed);

                gs.Push(new ScGiveTimesSync(0));
                Assert.False(GiftManager.HasPresent(false));
                gs.Push(new ScGiveTimesSync(2));
                Assert.True(GiftManager.HasPresent(false));
            }
        }
        finally
        {
            GiftManager.PresentChanged -= onChanged;
            GiftManager.presents.Clear();
        }
    }

    // The live notice ids arrive after login; the client fetches the unknown one and holds it.
    [Fact]
    public void NoticeListMakesTheClientFetchAndKeepTheNotice()
    {
        NoticeManager.Initialize();
        NoticeManager.dynamicNotices.Clear();
        NoticeManager.noticeids.Clear();
        NoticeManager.Response(new com.syvanex.openau.ServerIDResponse());   // what the login's last reply hands on
        int loaded = 0;
        Action onLoaded = () => loaded++;
        NoticeManager.NoticeLoaded += onLoaded;
        try
        {
            using (var gs = new ServerPeer())
            {
                gs.Push(new ScActivityNoticeInfo(new LinkedList<int>(new[] { 41 })));
                Assert.Equal(new[] { 41 }, gs.Next<CsGetActivityNotice>().noticeids);
                gs.Push(new ScGetActivityNotice(41, "Event", "Weekend", "Double gold", 1, 0, 0, 5));
                Assert.Equal("Double gold", NoticeManager.dynamicNotices[41].content);
                Assert.Equal(1, loaded);
            }
        }
        finally
        {
            NoticeManager.NoticeLoaded -= onLoaded;
            new ScRemoveActivityNotice(41).run();
            NoticeManager.Initialize();
        }
    }

    // The options dialog's "default" button puts every changed setting back, in memory and in PlayerPrefs.
    [Fact]
    public void DefaultOptionsRestoreControlsAndTurnSpeed()
    {
        GlobalConfigs.isPad = false;
        GameOptions.ShortcutGrenade = 0;
        GameOptions.JumpTwins = 1;
        GlobalConfigs.RotateSpeedX = 77f;
        Assert.False(GameOptions.IsVisible(LTitle.Grenade));
        Assert.True(GameOptions.IsVisible(LTitle.Jump2));

        GameOptions.DeleteAll();
        GlobalConfigs.DeleteConfigs();

        Assert.True(GameOptions.IsVisible(LTitle.Grenade));
        Assert.False(GameOptions.IsVisible(LTitle.Jump2));
        Assert.Equal(1, PlayerPrefs.GetInt("ShortcutGrenade", -1));
        Assert.Equal(40f, GlobalConfigs.RotateSpeedX);
    }

    // The SDK reports a finished share; the server's status decides the share button's reward mark.
    [Fact]
    public void FinishedShareIsReportedAndItsRewardStatusKept()
    {
        UserManager.Reset();
        var go = new GameObject("sdk");
        go.SetActive(false);   // not woken: Awake would take over the log-in flow
        try
        {
            using (var gs = new ServerPeer())
            {
                go.AddComponent<SdkHandler>().shareFinished();
                gs.Next<CsSNSShared>();
                gs.Push(new ScSNSShareStatus(1));
                Assert.True(UserManager.isSnsRewarding);
                gs.Push(new ScSNSShareStatus(0));
                Assert.False(UserManager.isSnsRewarding);
            }
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(go);
            UserManager.Reset();
        }
    }

    // A monster whose model the challenge table lacks appears with its model as its actor.
    [Fact]
    public void MonsterOfAnUnlistedModelAppears()
    {
        BornData data = new ScMonsterAppear { monsterid = 5001, modelid = 987654 }.toBornData();
        Assert.Equal(987654, data.actorid);
    }

    // A monster with two skills at rates 50 and 50 also casts the second: the rates add up to 100, so a roll
    // above 50 picks it.
    [Fact]
    public void MonsterWithTwoSkillsAlsoCastsTheSecond()
    {
        const int monsterId = 5002, model = 987655, mate = 502;
        OfflineTables.Load();   // the role table
        CsRoleMgr.instance.roles[model] = new Role { id = model };
        Table<ChallengeMonster>("challengeMonsters")[model] = new ChallengeMonster { id = model, actorid = model, hpBase = 100, cdTime = 2,
            seek_gap = 1, skillId = new List<int> { 71, 72 }, skillRate = new List<int> { 50, 50 }, voice = new List<int>() };
        Table<MonsterSkill>("monsterSkills")[71] = new MonsterSkill { Id = 71, type = 1, range = -1, readytime = 0.1f };
        Table<MonsterSkill>("monsterSkills")[72] = new MonsterSkill { Id = 72, type = 8, range = -1, readytime = 0.1f };
        Table<SkillRapid>("skillRapids")[71] = new SkillRapid { Id = 71, speed = 5 };
        Table<SkillSpeedUp>("skillSpeedUps")[72] = new SkillSpeedUp { Id = 72, speed = 5, time = 1, triggerByHarm = int.MaxValue };
        DataPool.AddPlayer(new BornData { roleid = mate, actorid = model, side = 1, hp = 100, name = "bob", equipmap = new Dictionary<int, int>() });
        DataPool.AddPlayer(new ScMonsterAppear { monsterid = monsterId, modelid = model, hp = 100 }.toBornData());
        // The server sets the monster on the hero (so this client drives it), chasing the mate.
        ClientManager.Response(new ScMonsterTarget { monsterid = monsterId, targetid = DataPool.HeroID, realtargetid = mate, pos = new com.syvanex.gclient.Vec3() });
        Warrior aim = Actor(mate, false), monster = Actor(monsterId, true);
        try
        {
            monster.GetComponent<MonsterState>().Chase(aim, Vector3.zero);
            var second = monster.GetComponent<PVESkillSpeedUp>();
            for (int i = 0; i < 1000 && !second.enabled; i++) PlayerLoop.Step(0.1f);
            Assert.True(second.enabled);
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(monster.gameObject);
            UnityEngine.Object.DestroyImmediate(aim.gameObject);
            DataPool.Reset();
        }
    }

    /// <summary>A role's object as its prefab spawns it, woken whole; a monster's state waits for its behaviour to enable it.</summary>
    static Warrior Actor(int roleid, bool monster)
    {
        var go = new GameObject("r" + roleid);
        go.SetActive(false);
        go.AddComponent<Animation>();
        go.AddComponent<NavMeshAgent>();
        go.AddComponent<AnimationAct>();
        var warrior = go.AddComponent<Warrior>();
        if (monster) go.AddComponent<MonsterState>().enabled = false;
        go.SetActive(true);
        warrior.Init(roleid);
        return warrior;
    }

    static Dictionary<int, T> Table<T>(string name)
    {
        return (Dictionary<int, T>)typeof(GameData).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameData.instance);
    }

    // An effect pooled by its prefab is later spawned by its path.
    [Fact]
    public void PooledPrefabIsSpawnedByItsPath()
    {
        const string path = "Tests/PooledByPath";
        GameObject byPrefab = Spawner.Create(Resources.Load(path));
        GameObject byPath = Spawner.Create(path);
        Assert.NotNull(byPath);
        Spawner.Destroy(byPath, true);
        Spawner.Destroy(byPrefab, true);
    }

    // A finger pressed where two shared rects overlap (two whole-screen ATPSCameras) begins on both, and
    // lifting it ends the touch on both.
    [Fact]
    public void TouchOnOverlappingSharedRectsEndsOnBothHandlers()
    {
        var manager = new GameObject("touch").AddComponent<TouchManager>();
        var cameras = new ATPSCamera[2];
        for (int i = 0; i < cameras.Length; i++)
        {
            var go = new GameObject("camera");
            go.SetActive(false);
            go.AddComponent<Camera>();
            cameras[i] = go.AddComponent<ATPSCamera>();
            cameras[i].target = go.transform;
            go.SetActive(true);
        }
        try
        {
            SetTouch(TouchPhase.Began);
            PlayerLoop.Step(0.05f);
            Assert.True(cameras[0].IsTouching && cameras[1].IsTouching);
            SetTouch(TouchPhase.Ended);
            PlayerLoop.Step(0.05f);
            Assert.False(cameras[0].IsTouching);
            Assert.False(cameras[1].IsTouching);
        }
        finally
        {
            typeof(Input).GetField("s_touches", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Touch[0]);
            foreach (var camera in cameras) UnityEngine.Object.DestroyImmediate(camera.gameObject);
            UnityEngine.Object.DestroyImmediate(manager.gameObject);
        }
    }

    /// <summary>Puts finger 0 down at (100, 100) in <paramref name="phase"/> for the coming frames.</summary>
    static void SetTouch(TouchPhase phase)
    {
        object touch = new Touch();
        typeof(Touch).GetField("m_Phase", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(touch, phase);
        typeof(Touch).GetField("m_Position", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(touch, new Vector2(100, 100));
        typeof(Input).GetField("s_touches", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new[] { (Touch)touch });
    }

    // A second loader that only borrows a bundle another loader holds (managedRef false) leaves it loaded when released.
    [Fact]
    public void BorrowedBundleStaysLoadedWhenTheBorrowerIsReleased()
    {
        const string path = "Tests/Shared";
        string dir = Bundles(path);
        var a = new GameObject("a").AddComponent<AssetLoader>();
        var b = new GameObject("b").AddComponent<AssetLoader>();
        try
        {
            a.Load(path);
            BootJobTests.StepUntil(() => AssetLoader.getResource<GameObject>(path) != null);
            b.Load(path, true, false);
            PlayerLoop.Step(0.05f);
            b.Release();
            Assert.NotNull(AssetLoader.getResource<GameObject>(path));
        }
        finally
        {
            a.Release();
            UnityEngine.Object.DestroyImmediate(a.gameObject);
            UnityEngine.Object.DestroyImmediate(b.gameObject);
            DropBundles(dir);
        }
    }

    // The battle's notices (Callboard.Show: HUDMsgManager's board messages) stack at least a label's size apart.
    [Fact]
    public void CallboardNoticesStackAtLeastALabelApart()
    {
        string dir = Bundles("AtlasUI");
        var go = new GameObject("hud");
        var loader = go.AddComponent<AssetLoader>();
        var hud = go.AddComponent<HUDMessage>();
        hud.font = go.AddComponent<UIFont>();
        hud.font.dynamicFontSize = 20;
        go.AddComponent<HUDMsgManager>().hudMessage = hud;
        try
        {
            loader.Load("AtlasUI");
            BootJobTests.StepUntil(() => AssetLoader.getResource<GameObject>("AtlasUI") != null);
            Callboard.Show("first");
            Callboard.Show("second");   // starts a second later, below the first
            for (int i = 0; i < 27; i++) PlayerLoop.Step(0.05f);   // 1.35 s: the second has grown, the first still shows
            float gap = go.transform.GetChild(0).localPosition.y - go.transform.GetChild(1).localPosition.y;
            Assert.True(gap >= 20, "gap " + gap);
        }
        finally
        {
            loader.Release();
            UnityEngine.Object.DestroyImmediate(go);
            DropBundles(dir);
        }
    }

    static readonly FieldInfo PersistentPath = typeof(AssetLoader).GetField("_persistentDataPath", BindingFlags.NonPublic | BindingFlags.Static);
    static object savedPersistentPath;

    /// <summary>Blank prefab bundles at these paths, in a new folder that AssetLoader reads first as its persistent folder; the folder.</summary>
    static string Bundles(params string[] paths)
    {
        string dir = Path.Combine(Path.GetTempPath(), "bundles-" + Guid.NewGuid().ToString("N"));
        foreach (string path in paths)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, path)));
            File.WriteAllText(Path.Combine(dir, path), "UnityFS");   // a Unity bundle: its main asset is a blank prefab
        }
        savedPersistentPath = PersistentPath.GetValue(null);
        PersistentPath.SetValue(null, dir);
        return dir;
    }

    /// <summary>Gives AssetLoader its own persistent folder back and deletes the bundles' folder.</summary>
    static void DropBundles(string dir)
    {
        PersistentPath.SetValue(null, savedPersistentPath);
        Directory.Delete(dir, true);
    }

    /// <summary>The global config table, added beside whatever tables another test has put in.</summary>
    static class Tables
    {
        public static int EndlessLevel()
        {
            if (typeof(CsGlobalConfig).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) == null)
                Put(new GlobalConfigMgr { GlobalConfig = new GlobalConfig { maxRoom = 50, pveLevelIdEndless = 9001 } });
            return CsGlobalConfig.instance.Configs.pveLevelIdEndless;
        }

        static void Put<T>(T table)
        {
            var tables = (Dictionary<Type, object>)typeof(Config).GetField("gameDatas", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            if (tables == null) Config.initGameData(tables = new Dictionary<Type, object>());
            tables[typeof(T)] = table;
        }
    }
}
