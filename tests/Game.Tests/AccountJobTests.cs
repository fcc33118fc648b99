// Account jobs as the program joins them: creating the role in the CreateCharacter scene (CharacterCreater sends
// login.CsCreateRole, login.ScCreateRole runs UserManager.onRoleCreateResult), and the log-in answers the log-in
// screen rests on when the server does not let the player in (ScLoginRet failure codes, queue, full server).
using System;
using System.Collections.Generic;
using System.Reflection;
using com.syvanex.io;
using com.syvanex.login;
using UnityEngine;
using Xunit;

public class AccountJobTests
{
    // In a process of its own on the shipped game data, loaded by the boot's own loader: a log-in without a role
    // runs the log-in's handlers (SdkHandler.OnGsLogin: the managers, the gem tiers among them) and opens CreateCharacter.
    // The creator rolls its name from the shipped name tables and the window shows the shipped roles; the confirm button
    // sends the name and the window's default actors; a taken name gives the button back, and a created role takes the
    // way to the lobby that a log-in with a role takes.
    [Fact]
    public void CreatorSendsTheRoleAndACreatedRoleLoadsTheLobby()
    {
        if (!OwnProcess.Inside(nameof(AccountJobTests) + "." + nameof(CreatorSendsTheRoleAndACreatedRoleLoadsTheLobby))) return;
        var boot = new GameObject("Initialize");
        boot.SetActive(false);
        var assets = boot.AddComponent<AssetLoader>();
        var init = boot.AddComponent<InitializeSystem>();
        init.enabled = false;   // its Start is the whole boot
        boot.AddComponent<SdkHandler>().enabled = false;   // its Start sends the log to the report site
        boot.AddComponent<LevelLoader>();
        boot.SetActive(true);
        assets.StartCoroutine((System.Collections.IEnumerator)typeof(InitializeSystem)
            .GetMethod("LoadGameData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(init, null));
        BootJobTests.StepUntil(() => CsRoleMgr.instance != null);
        using (var gs = new ServerPeer(ScLoginRet.JOIN_NO_ROLE))
        {
            BootJobTests.StepUntil(() => Application.loadedLevelName == "CreateCharacter");
            Assert.Equal("CreateCharacter", Application.loadedLevelName);
            var dimmer = Part<UIDimmer>("Dimmer");
            dimmer.background = new GameObject("background");
            dimmer.gameObject.SetActive(true);
            var choose = Part<ChooseRole>("ChooseRole");
            choose.policeCharacter = new[] { 101 };
            choose.terristCharacter = new[] { 201 };
            choose.policeTextures = new[] { new GameObject("police").AddComponent<UITexture>() };
            choose.terristTextures = new[] { new GameObject("terrist").AddComponent<UITexture>() };
            choose.policeTrans = new GameObject("policeTrans");
            choose.terristTrans = new GameObject("terristTrans");
            choose.dorsalioCreater = Part<CharacterDORSALIOCreater>("DORSALIOCreater");
            var creater = choose.commonCreater = Part<CharacterCreater>("CharacterCreater");
            creater.choose = choose;
            creater.nameInput = creater.gameObject.AddComponent<UIInput>();
            creater.dice = Button("dice");
            creater.confirm = Button("confirm");
            choose.gameObject.SetActive(true);   // the window shows the common creator, which rolls a name
            choose.OnAnimationFinished();   // the open animation's end: the window loads its roles' pictures and slides them in
            BootJobTests.StepUntil(() => choose.policeTrans.GetComponent<TweenPosition>() != null);
            Assert.NotNull(choose.policeTrans.GetComponent<TweenPosition>());

            UIEventListener.Get(creater.confirm.gameObject).onClick(creater.confirm.gameObject);
            var cs = gs.Next<CsCreateRole>();
            Assert.Equal("RedFox", cs.name);   // the shipped name parts
            Assert.Equal(new[] { 101, 201, 0 }, new[] { cs.policeactorid, cs.terristactorid, cs.inviterid });
            Assert.InRange(cs.iconid, 1, 8);
            Assert.False(creater.confirm.isEnabled);

            gs.Push(new ScCreateRole(ScCreateRole.ERR_DUPLICATENAME));
            Assert.True(creater.confirm.isEnabled);

            gs.Push(new ScCreateRole(0));
            Assert.Equal("MainUI", Commons.GlobalLevel.SyncLevel);
            Assert.True(ThreadSyncher.Pause);   // the login burst waits for MainUI
            BootJobTests.StepUntil(() => Application.loadedLevelName == "GameLoading");
            Assert.Equal("GameLoading", Application.loadedLevelName);
        }
    }

    // Refused: a wrong password reaches the log-in screen as LoginFailed with the server's code; it is no
    // log-in, and the link is closed.
    [Fact]
    public void RefusedPasswordRaisesLoginFailedWithItsCode()
    {
        var failed = new List<string>();
        Action<ConnectionServer.FailedType, int> onFailed = (type, code) => failed.Add(type + " " + code);
        GsServer.Instance.LoginFailed += onFailed;
        try
        {
            using (var gs = new ServerPeer(null))
            {
                gs.Push(new ScLoginRet(ScLoginRet.JOIN_PASSWORD_ERROR, 0, new Octets()));
                Assert.Equal(new[] { "TokenFailed 1" }, failed);
                Assert.Equal(-1, gs.LoginCode);
                Assert.False(GsServer.Instance.IsConnected);
            }
        }
        finally
        {
            GsServer.Instance.LoginFailed -= onFailed;
        }
    }

    // Queue and full server: the queue position reaches the log-in screen's Waiting, and a full server raises
    // ServerFull, not LoginFailed or LoginSuccess, and closes the link.
    [Fact]
    public void QueuedLoginShowsItsPlaceAndAFullServerRaisesServerFull()
    {
        string seen = "";
        Action<int, int, int> onWaiting = (count, position, prior) => seen += "waiting " + count + "," + position + "," + prior + "; ";
        Action onFull = () => seen += "full; ";
        Action<ConnectionServer.FailedType, int> onFailed = (type, code) => seen += "failed; ";
        GsServer.Instance.Waiting += onWaiting;
        GsServer.Instance.ServerFull += onFull;
        GsServer.Instance.LoginFailed += onFailed;
        try
        {
            using (var gs = new ServerPeer(null))
            {
                gs.Push(new ScLoginQueueInfo(30, 12, 2));
                gs.Push(new ScLoginRet(ScLoginRet.JOIN_FULL, 0, new Octets()));
                Assert.Equal("waiting 30,12,2; full; ", seen);
                Assert.Equal(-1, gs.LoginCode);
                Assert.False(GsServer.Instance.IsConnected);
            }
        }
        finally
        {
            GsServer.Instance.Waiting -= onWaiting;
            GsServer.Instance.ServerFull -= onFull;
            GsServer.Instance.LoginFailed -= onFailed;
        }
    }

    /// <summary>A component on an object of its own that stays off until the test (or its window) turns it on.</summary>
    static T Part<T>(string name) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    static UIButton Button(string name)
    {
        var go = new GameObject(name);
        go.AddComponent<BoxCollider>();
        return go.AddComponent<UIButton>();
    }
}
