// The log-in job as the program joins it: GsServer connects to the game server (the tests' peer on 127.0.0.1)
// and sends login.CsAuanyLogin; the login.ScLoginRet answer, run on the main thread by the scene's ThreadSyncher
// as the player loop steps, raises GsServer's LoginSuccess (what SdkHandler.OnGsLogin listens to).
using System;
using System.Reflection;
using System.Text;
using com.syvanex.chat;
using com.syvanex.io;
using com.syvanex.login;
using Xunit;

public class LoginTests
{
    [Fact]
    public void AccountWithoutRoleLogsInWithCodeFive()
    {
        // With null the log-in is left unanswered, so the test sends the ScLoginRet itself.
        using (var gs = new ServerPeer(null))
        {
            // CsAuanyLogin carries the name and password as bytes, so they are compared as UTF-8.
            Assert.Equal("ann$cyyd", Encoding.UTF8.GetString(gs.Login.username.getBytes()));
            Assert.Equal("secret", Encoding.UTF8.GetString(gs.Login.password.getBytes()));
            Assert.Equal("1.6", gs.Login.version);

            gs.Push(new ScLoginRet(ScLoginRet.JOIN_NO_ROLE, 0, new Octets()));
            Assert.Equal(ScLoginRet.JOIN_NO_ROLE, gs.LoginCode);
        }
    }

    [Fact]
    public void LastLoginMessageRunsToItsEndOnThePcDelegate()
    {
        using (var gs = new ServerPeer())
        {
            UserManager.Reset();
            UserManager.justLogined = true;   // as SdkHandler.OnGsLogin sets it

            gs.Push(new com.syvanex.openau.ServerIDResponse(0, new Octets(Encoding.ASCII.GetBytes("7"))));

            Assert.Equal(7, GsServer.Instance.serverId);
            Assert.False(UserManager.justLogined);   // OnLoginLastProtocol, after the delegate's hook, ran
        }
    }

    [Fact]
    public void HandshakeChallengeIsAnsweredAndTheOnlineNoticeLogsIn()
    {
        using (var gs = new ServerPeer(null))
        {
            gs.Push(new com.syvanex.gnet.Challenge(new Octets(), 1, new gnet.ServerAttr()));
            var response = gs.Next<com.syvanex.gnet.Response>();
            // The handshake Response carries identity and password as UTF-16 Octets, unlike
            // CsAuanyLogin's UTF-8 bytes.
            Assert.Equal(Octets.wrap("ann$cyyd", "utf-16"), response.identity);
            Assert.Equal(Octets.wrap("secret", "utf-16"), response.response);

            gs.Push(new com.syvanex.gnet.OnlineAnnounce(1, 2, 0, 0, 0, 0));
            var login = gs.Next<CsLogin>();
            Assert.Equal("ann$cyyd", login.username);
            Assert.Equal("secret", login.password);
        }
    }

    [Fact]
    public void RefusedHandshakeFailsTheLogin()
    {
        int failed = 0;
        // GsServer.Instance is shared by every test, so the handler is taken off again once the
        // peer is closed.
        Action<ConnectionServer.FailedType, int> onFailed = (t, code) => failed = code;
        GsServer.Instance.LoginFailed += onFailed;
        using (var gs = new ServerPeer(null))
        {
            gs.Push(new com.syvanex.gnet.ErrorInfo(3, new Octets()));
            Assert.Equal(3, failed);
        }
        GsServer.Instance.LoginFailed -= onFailed;
    }

    [Fact]
    public void ReadAdvertStaysReadAndPromptsRestartAtNextLogin()
    {
        EquipTables.Load();   // tables the log-in's managers read
        UserManager.Reset();
        int shown = 0;
        Action<ScAdMessage> onAd = ad => shown++;
        AdMsgManager.Arrival += onAd;
        var id = new com.syvanex.openau.ServerIDResponse(0, new Octets(Encoding.ASCII.GetBytes("7")));
        bool prompted;
        using (var gs = new ServerPeer())
        {
            gs.Push(id);
            gs.Push(new ScAdMessage("", "", 5));
            AdMsgManager.Read(5);   // adTips' close
            // OnGsLogin is private and static, so it is invoked by reflection with the log-in
            // code.
            try { typeof(SdkHandler).GetMethod("OnGsLogin", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { 5 }); }
            catch (TargetInvocationException) { }   // no LevelLoader for its scene change
            // Read before the second log-in, which may set it again.
            prompted = UserPrompts.ServerResponsed;
            gs.Push(id);
            gs.Push(new ScAdMessage("", "", 5));
        }
        AdMsgManager.Arrival -= onAd;
        // The read mark lives in LocalDB, so it is removed and flushed to keep it from reaching
        // later tests and runs.
        LocalDB.instance.Remove(AdMsgManager.AdMsgKey);
        LocalDB.instance.Flush();
        Assert.False(prompted);
        // Only the first arrival of advert 5 is shown; once it has been read, the second arrival
        // is not.
        Assert.Equal(1, shown);
    }
}
