/*
 * A rank is open when it comes right after the user's rank, and finished when it is at or below
 * it.
 */
using com.syvanex.data;

public static class RankUtil
{
    public static bool isOpen( int rankId )
    {
        return rankId == UserManager.userInfo.pro.rank + 1;
    }
    public static bool isFinish( int rankId )
    {
        return rankId <= UserManager.userInfo.pro.rank;
    }
}
