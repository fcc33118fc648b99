// UserManager driven through the server messages' own process(), as the client runs them.
using com.syvanex.item;
using com.syvanex.user;
using Xunit;

/// <summary>
/// Same collection as SocialJobTests, so the static UserManager is never used by both classes at
/// once.
/// </summary>
[Collection("UserManager")]
public class UserManagerTests
{
    public UserManagerTests()
    {
        UserManager.Reset();
    }

    [Fact]
    public void AccountSyncDecidesWhetherARepairCanBePaid()
    {
        // Gold (money) is what repairs cost, not gems or honor.
        new ScAcountSync(100, 0, 100).run();
        Assert.False(UserManager.CanRepair(1));
        // Each sync replaces the amounts. Money of 5 pays a repair of exactly 5, so an equal
        // amount is enough.
        new ScAcountSync(0, 5, 0).run();
        Assert.True(UserManager.CanRepair(5));
    }

    [Fact]
    public void UserInfoMessageFillsTheRole()
    {
        int loaded = 0;
        System.Action onLoaded = () => loaded++;
        UserManager.onUserInfoLoaded += onLoaded;
        try
        {
            new ScUserInfo(1001, new Property { monthcard = 1 }).run();
            Assert.True(UserManager.IsMember);   // a month-card holder
            // The loaded event fires once per user info message.
            Assert.Equal(1, loaded);
        }
        finally
        {
            UserManager.onUserInfoLoaded -= onLoaded;
        }
    }

    [Fact]
    public void DailyRewardClaimMarksTodayTakenBeforeListenersRun()
    {
        new ScDailyRewardInfo(2, 0).run();
        // Two days counted and none rewarded gives LoginDays 3.
        Assert.Equal(3, UserManager.LoginDays);

        int seenAccday = -1;
        // The handler records accday while the claim is being dispatched, which shows the update
        // happens before listeners run.
        System.Action<ScDailyRewardRet> onGet = ret => seenAccday = UserManager.scDailyRewardInfo.accday;
        UserManager.dailyrewardGet += onGet;
        try
        {
            new ScDailyRewardRet(3, 0, 0, 1).run();
        }
        finally
        {
            UserManager.dailyrewardGet -= onGet;
        }

        Assert.Equal(3, seenAccday);
        Assert.Equal(1, UserManager.scDailyRewardInfo.rewarded);
        // The claim leaves LoginDays at 3.
        Assert.Equal(3, UserManager.LoginDays);
    }
}
