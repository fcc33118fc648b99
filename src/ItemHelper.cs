/*
 * Classifies a Shop entry by which price fields are positive; the checks are independent, so an
 * entry can match several.
 */
using com.syvanex.data;

public class ItemHelper
{
    public static bool isBloodGem(Shop shop)
    {
        return shop.bloodGem > 0;
    }

    public static bool isGem( Shop shop )
    {
        return shop.gem > 0;
    }

    public static bool isVirtual( Shop shop )
    {
        return shop.gold > 0;
    }

    public static bool isVIP( Shop shop )
    {
        return shop.vip;
    }
}
