/*
 * Copies selected values from the single GlobalConfig record into fields once, when the singleton
 * is first accessed, and exposes the social and game-UI sub-settings through static getters.
 */
using com.syvanex.data;

public class CsGlobalConfig
{
    public int MAX_ROOM_COUNT;
    public readonly GlobalConfig Configs;
    private readonly SocialSettings mSocialSettings;
    private readonly GameUISettings mGameUiSettings;

    public readonly int endPlayerCount;

    public readonly int honorNoWeekCard;
    public readonly int goldNoWeekCard;
    public readonly int numNoWeekCard;

    public readonly int honorNoMonthCard;
    public readonly int honorInMonthCard;
    public readonly int goldNoMonthCard;
    public readonly int goldInMonthCard;
    public readonly int tryPropHitDis;

    private CsGlobalConfig()
    {
        Configs = Config.getCfgData<GlobalConfigMgr>().GlobalConfig;
        // MAX_ROOM_COUNT is the only copied value that is not readonly, so callers can change it
        // after loading without touching the config record.
        MAX_ROOM_COUNT = Configs.maxRoom;
        mSocialSettings = Configs.SocialSettings;
        mGameUiSettings = Configs.GameUISettings;

        endPlayerCount = Configs.endPlayerCount;

        honorNoWeekCard = Configs.honorNoWeekCard;
        goldNoWeekCard = Configs.goldNoWeekCard;
        numNoWeekCard = Configs.numNoWeekCard;

        honorNoMonthCard = Configs.honorNoMonthCard;
        honorInMonthCard = Configs.honorInMonthCard;
        goldNoMonthCard = Configs.goldNoMonthCard;
        goldInMonthCard = Configs.goldInMonthCard;
        tryPropHitDis = Configs.tryPropHitDis;
    }

    private static CsGlobalConfig mInstance;

    public static CsGlobalConfig instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new CsGlobalConfig();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Both static getters go through instance, so whichever of them is called first creates the
    /// object and reads the config.
    /// </summary>
    public static SocialSettings GetSocialSettings()
    {
        return instance.mSocialSettings;
    }

    public static GameUISettings GetGameUISettings()
    {
        return instance.mGameUiSettings;
    }
}
