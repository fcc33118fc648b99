// UserManager driven through the server messages' own process(), as the client runs them.
using com.syvanex.data;
using com.syvanex.item;
using com.syvanex.user;
using Xunit;

[Collection("UserManager")]
public class UserManagerTests
{
    public UserManagerTests()
    {
        UserManager.Reset();
    }

    [Fact]
    public void AccountSyncDecidesWhetherAGemPriceCanBePaid()
    {
        var price = new Price { gem = 100 };

        new ScAcountSync(50, 9999, 9999).run();
        Assert.Equal(50, UserManager.GetGem());
        Assert.False(UserManager.CanBuy(price));

        new ScAcountSync(100, 0, 0).run();
        Assert.True(UserManager.CanBuy(price));
        // Gold (money) is what repairs cost; the second sync left none.
        Assert.False(UserManager.CanRepair(1));
    }

    [Fact]
    public void UserInfoMessageFillsTheRole()
    {
        int loaded = 0;
        System.Action onLoaded = () => loaded++;
        UserManager.onUserInfoLoaded += onLoaded;
        try
        {
            var pro = new Property { rank = 12, name = "Ann", iconid = 3, vipstatus = 2, monthcard = 1 };
            new ScUserInfo(1001, pro).run();

            Assert.True(UserManager.isUserInfoLoaded);
            Assert.Equal(1001, UserManager.GetUserId());
            Assert.True(UserManager.isOwner(1001));
            Assert.Equal(12, UserManager.GetRank());
            Assert.Equal("Ann", UserManager.UserName);
            Assert.Equal(2, UserManager.VipStatus);
            Assert.True(UserManager.IsMember);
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
        Assert.Equal(3, UserManager.LoginDays);

        int seenAccday = -1;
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
        Assert.Equal(3, UserManager.LoginDays);
    }
}
