/*
 * Loads every game configuration table once through Config.getCfgData into lookup dictionaries and
 * lists, then answers read-only queries on them for shops, weapons, talents, gacha, PvE modes,
 * seek, championship cups and custom parts. The private constructor does all of the loading in one
 * pass inside a try block, and the instance property hands out that single shared object. If
 * something throws partway through, every table after that point stays empty. Some tables are
 * built from earlier ones, such as shop grouping from items and equip groups, and cup schedules
 * from cups, so the load order matters. Static helpers turn prices, currencies, gift chips and
 * item names into UI sprite names and label text.
 */
using System;
using System.Text;
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;

using com.syvanex.data;

public class GameData
{
	/// <summary>
	/// Raised as the last step of the constructor, and only if a handler is already attached at
	/// that moment.
	/// </summary>
	public event Action onConfigLoaded;

	//装备组
	public const int EQUIP_GROUP_WEAPON = 1;	//武器
	public const int EQUIP_GROUP_ARMOR = 2;		//护甲
	public const int EQUIP_GROUP_GRENADE = 3;	//使用道具
	public const int EQUIP_GROUP_AMMO = 4;		//弹药
	/// <summary>
	/// Hot is not a real equip group: getGroupItems returns hotItems for it, and GetShopGroup
	/// returns it both for hot shops and for shops whose item subtype has no EquipGroup.
	/// </summary>
	public const int EQUIP_GROUP_HOT = 8;		//热卖
	public const int EQUIP_GROUP_ROLE = 5;		//角色皮肤
    public const int EQUIP_GROUP_GIFT = 9;		//礼包

    //部位类型
	public const int TYPE_FILTER_ALL  = 0;      //所有
	public const int TYPE_CURRENCY_GEM = 1;     //钻石
	public const int TYPE_CURRENCY_HONOR = 2;	//礼金
	public const int TYPE_CURRENCY_GOLD = 3;	//金币

	// weapons
	public const int TYPE_GUN_PISTOL = 11;      //手枪
	public const int TYPE_GUN_SHOTGUN = 12;     //霰弹枪
    public const int TYPE_GUN_SUBMACHINE = 13;  //冲锋枪
	public const int TYPE_GUN_RIFLE = 14;       //步枪
	public const int TYPE_GUN_MACHINE = 15;		//机枪
	public const int TYPE_GUN_SNIPE = 16;		//狙击
	public const int TYPE_GUN_ROCKET = 40;      //火箭炮
	public const int TYPE_GUN_MELEE = 10;		//近战
	// grenades
	public const int TYPE_GRENADE_GRENADE = 41;	//榴弹
	public const int TYPE_GRENADE_FLASH = 42;	//闪光
	public const int TYPE_GRENADE_SMOKE = 43;	//烟雾
	// armors
	public const int TYPE_ARMOR_HEAD = 35;		//头盔
	public const int TYPE_ARMOR_BODY = 36;		//上身
	public const int TYPE_ARMOR_FOOT = 37;		//下身
    public const int TYPE_ARMOR_EXTRA = 38;		//珍藏
    // goods
    public const int TYPE_GOODS_AMMO = 23;	        //子弹
    public const int TYPE_GOODS_SUBJOIN = 24;        //外观
    public const int TYPE_GOODS_CLIP = 26;	        //扩容
    public const int TYPE_GOODS_PIECE = 27;		    //碎片
    public const int TYPE_GOODS_PART = 28;          //自定义部件
    public const int TYPE_GOODS_EXTRA = 99;         //其他物品

    /// <summary>
    /// The shop entry for this item is moved to the front of its equip group list while shops are
    /// loaded.
    /// </summary>
    public const int ITEM_RENAME_ID = 1001;         //改名卡ID
    public const int ITEM_REBORN_COIN_ID = 1004;    //复活币ID

    /// <summary>
    /// A shop id, not an item id, so it belongs with shopItems keys rather than itemMap keys.
    /// </summary>
    public const int SHOP_REBORN_COIN_ID = 3001;    //复活币ID

    public const int ITEM_SEEK_CARD_ID = 1005;      //寻宝卡

	/// <summary>
	/// Size of one block of login rewards. DailyRewards slices loginReward into blocks of this
	/// many, and GetTalentName also passes this value as a TextPool concept id.
	/// </summary>
	public const int PRIZE_ONE_MONTH = 30;			//每月奖励

    public const int PART_COMBINE_ONCE_COUNT = 5;   //部件组合1次需要5个
    public const int PART_REMOVE_NEED_GEM = 50;     //拆解部件所需钻石

    /// <summary>
    /// Initial props are split into tabs of this many entries, in config order. See the constructor
    /// and GetInitProps.
    /// </summary>
    public const int PropPerGroup = 6;

    /// <summary>
    /// Picks which PRIZE_ONE_MONTH-sized block DailyRewards returns. It is static, so the choice is
    /// shared by every reader of the instance.
    /// </summary>
    public static int dailyType = 0;
    /// <summary>
    /// One shared generator for random tips, notices and player names.
    /// </summary>
    public static readonly System.Random random = new System.Random();
    /// <summary>
    /// Scratch builder used only by ToTierPlus, which clears it at the start of each call.
    /// </summary>
    private static readonly StringBuilder sb_tier = new StringBuilder();
	/// <summary>
	/// Scratch builder that ColorByClan(string, int) clears and refills on every call. Callers that
	/// need to keep the builder itself use ColorByClan2, which allocates a new one.
	/// </summary>
	public static readonly StringBuilder ColorBuilder = new StringBuilder();

    /// <summary>
    /// Sum of maxLevel over all Talent rows, worked out while loading.
    /// </summary>
    public int TalentPointMax { get; private set; }
    /// <summary>
    /// Sum of maxLevel over all ResearchTalent rows, worked out while loading.
    /// </summary>
    public int ResearchPointMax { get; private set; }
	private static GameData mInstance;
	/// <summary>
	/// Tier rows in config order. GetTierByScore expects ascending score, and GetTierScore treats
	/// positions as 1-based tier ids.
	/// </summary>
	private List<Tier> tierData;
	public readonly List<LevelReward> levelRewards;
	public List<LoginReward> loginReward;
	private readonly List<Notice> notices;
	/// <summary>
	/// First SeekProp row in config order. GetSeekPropPath falls back to it when an id has no
	/// entry.
	/// </summary>
	private SeekProp SeekPropDefault;

	public readonly Dictionary<int, Gun> gunData = new Dictionary<int, Gun>();	
	private readonly Dictionary<int, WeaponSightOffset> sightOffsets = new Dictionary<int, WeaponSightOffset>();
	private readonly Dictionary<int, Ammo> ammoData = new Dictionary<int, Ammo>();
	private readonly Dictionary<int, Ammobag> ammobags = new Dictionary<int, Ammobag>();
	private readonly Dictionary<int, Armor> armorData = new Dictionary<int, Armor>();
	private readonly Dictionary<int, Melee> meleeData = new Dictionary<int, Melee>();
	private readonly Dictionary<int, SAPI> sapiData = new Dictionary<int, SAPI>();
	private readonly Dictionary<int, Grenade> grenadeData = new Dictionary<int, Grenade>();
	/// <summary>
	/// Visible shops keyed by the EquipGroup.group of their item's subtype.
	/// </summary>
	private readonly Dictionary<int, LinkedList<Shop>> groupItems = new Dictionary<int, LinkedList<Shop>>();
	/// <summary>
	/// Visible shops keyed by EquipGroup id, which is the item's subType.
	/// </summary>
	private readonly Dictionary<int, LinkedList<Shop>> typeItems = new Dictionary<int, LinkedList<Shop>>();
	/// <summary>
	/// Visible shops with the hot flag, in config order.
	/// </summary>
	private readonly LinkedList<Shop> hotItems = new LinkedList<Shop>();
    /// <summary>
    /// Shops with visible of 1 or more, including those whose item is missing from itemMap.
    /// </summary>
    public readonly Dictionary<int, Shop> shopItems = new Dictionary<int, Shop>();
    /// <summary>
    /// Shops with visible below 1. getShop still finds them, but they are kept out of every
    /// grouping list.
    /// </summary>
    public readonly Dictionary<int, Shop> hiddenShops = new Dictionary<int, Shop>();
	private readonly Dictionary<int, EquipGroup> groupMap = new Dictionary<int, EquipGroup>();
	public readonly Dictionary<int, Item> itemMap = new Dictionary<int, Item>();
	/// <summary>
	/// modelType of every item with rarity 1, filled while items load.
	/// </summary>
	public readonly HashSet<int> LegendModelType = new HashSet<int>();//有服装外观的装备

    /// <summary>
    /// 價格列表
    /// </summary>
	private readonly Dictionary<int, Price> priceMap = new Dictionary<int, Price>();
	private readonly Dictionary<int, Sight> sightData = new Dictionary<int, Sight>();	
	private readonly Dictionary<int, Launcher> launchers = new Dictionary<int, Launcher>();
	private readonly Dictionary<int, DamageCoefficient> coefficients = new Dictionary<int, DamageCoefficient>();
	private readonly Dictionary<int, SlotMachine> slotMachines = new Dictionary<int, SlotMachine>();
	private readonly Dictionary<int, VIP> vips = new Dictionary<int, VIP>();
	private readonly Dictionary<int, VIPGift> vipGifts = new Dictionary<int, VIPGift>();
	private readonly Dictionary<int, ResearchTalent> researchTalents = new Dictionary<int, ResearchTalent>();
	private readonly Dictionary<int, RefitEntry> refitEntries=new Dictionary<int, RefitEntry>();
	private readonly Dictionary<int, Talent> talents = new Dictionary<int, Talent>();
	/// <summary>
	/// Talent unlockPoints mapped to the ids of the talents needing that many points, in config
	/// order.
	/// </summary>
	private readonly Dictionary<int, List<int>> unlockTalents = new Dictionary<int, List<int>>();
	/// <summary>
	/// Talent type mapped to its name. A later row of the same type overwrites an earlier one.
	/// </summary>
	private readonly Dictionary<int, string> talentNames = new Dictionary<int, string>();
	private readonly Dictionary<int, Prop> propConfigs = new Dictionary<int, Prop>();	
	private readonly Dictionary<int, SuitInfo> suitInfos = new Dictionary<int, SuitInfo>();
	private readonly Dictionary<int, SuitEffect> suitEffects = new Dictionary<int, SuitEffect>(); 

	private readonly Dictionary<int, GemLottery> gemLotteries = new Dictionary<int, GemLottery>();
	private readonly Dictionary<int, LotteryPrice> lotteryPrices = new Dictionary<int, LotteryPrice>();
	private readonly Dictionary<int, LotteryExchange> lotteryExchanges = new Dictionary<int, LotteryExchange>();
	private readonly Dictionary<int, Gift> gifts = new Dictionary<int, Gift>();
	private readonly Dictionary<int, Card> cards = new Dictionary<int, Card>();
	/// <summary>
	/// Gift type mapped to its gifts in config order. GiftTypeCount counts these keys.
	/// </summary>
	private readonly Dictionary<int, LinkedList<Gift>> sortGifts = new Dictionary<int, LinkedList<Gift>>();
    /// <summary>
    /// One entry per distinct positive chipid across gifts, holding the giftLevels that carry it,
    /// sorted by chipid.
    /// </summary>
    public readonly List<ChipAdditionData> GiftChips = new List<ChipAdditionData>();

    /// <summary>
    /// Initial props by Id, for direct lookup.
    /// </summary>
    private readonly Dictionary<int, InitialProp> initialPropMap = new Dictionary<int, InitialProp>();
	/// <summary>
	/// Tab index (0-based) mapped to the props in that tab, at most PropPerGroup each.
	/// </summary>
	private readonly Dictionary<int, LinkedList<InitialProp>> initialProps = new Dictionary<int, LinkedList<InitialProp>>();

    #region 活动公告
    private readonly Dictionary<int, ActivityBoard> boards = new Dictionary<int, ActivityBoard>();
    /// <summary>
    /// Platform name mapped to the ids of boards whose platform field lists it.
    /// </summary>
    private readonly Dictionary<string, List<int>> platboards = new Dictionary<string, List<int>>();
    /// <summary>
    /// Board group mapped to board ids in config order. The Boards property picks at most one board
    /// per group.
    /// </summary>
    private readonly Dictionary<int, List<int>> groupboards = new Dictionary<int, List<int>>();
    #endregion
	private readonly Dictionary<int, Liveness> livenesses = new Dictionary<int, Liveness>();
	private readonly Dictionary<int, LiveReward> liveRewards = new Dictionary<int, LiveReward>();
	private readonly Dictionary<int, EquipSetPrice> equipSetPrices = new Dictionary<int, EquipSetPrice>();
	/// <summary>
	/// Rank unlock rows keyed by name, so names must be unique or loading stops at the Add.
	/// </summary>
	private readonly Dictionary<string, RankUnlock> rankUnlocks = new Dictionary<string, RankUnlock>();
	private readonly Dictionary<int, PresentItem> presentItems = new Dictionary<int, PresentItem>();

	private readonly Dictionary<int, Subjoin> subjoins = new Dictionary<int, Subjoin>();
	/// <summary>
	/// Subjoin offset id, then actor id, mapped to the offset row.
	/// </summary>
	private readonly Dictionary<int, Dictionary<int, SubjoinOffset>> subjoinOffsets = new Dictionary<int, Dictionary<int, SubjoinOffset>>();
	/// <summary>
	/// Actor id, then link position, mapped to the free subjoin rows for that slot.
	/// </summary>
	private readonly Dictionary<int, Dictionary<int, List<FreeSubjoin>>> freeSubjoins = new Dictionary<int, Dictionary<int, List<FreeSubjoin>>>();
	/// <summary>
	/// Actor id mapped to actorPart names from its free subjoin rows, newest row first. Duplicates
	/// are kept.
	/// </summary>
	private readonly Dictionary<int, LinkedList<string>> freeParts = new Dictionary<int, LinkedList<string>>();
	/// <summary>
	/// Distinct non-empty actorPart names from Subjoin rows, in first-seen order.
	/// </summary>
	public readonly LinkedList<string> ActorParts = new LinkedList<string>();


	private readonly Dictionary<int, DailyTask> dailyTasks = new Dictionary<int, DailyTask>();
	private readonly Dictionary<int, GemGacha> gemGachas = new Dictionary<int, GemGacha>();
	/// <summary>
	/// Gacha type mapped to its rows in config order.
	/// </summary>
	private readonly Dictionary<int, LinkedList<GemGacha>> typeGemGachas = new Dictionary<int, LinkedList<GemGacha>>();
	private readonly Dictionary<int, GachaRP> gachaRPs = new Dictionary<int, GachaRP>();
    public readonly LinkedList<DailyTask> DailyTasks = new LinkedList<DailyTask>();
	
	/// <summary>
	/// ID of the last loaded gacha row with chanceType 2.
	/// </summary>
	public static int TopMonthGachaId { get; private set; }
	/// <summary>
	/// Set while loading to the first chanceType 1 row only if it is still 0. Because it is static
	/// and publicly settable, a value set earlier stops that assignment.
	/// </summary>
	public static int TopDailyGachaId { get; set; }//每日寻宝必定出ssr至少有3次

    //9.17 add
	public readonly Dictionary<int, Fusion> fusions = new Dictionary<int, Fusion>();

    //bioevo
	private readonly Dictionary<int, BioProperty> bioProperties = new Dictionary<int, BioProperty>();
	private readonly Dictionary<int, BioSkill> bioSkills = new Dictionary<int, BioSkill>();

    #region PVE
    private readonly Dictionary<int, CostRelive> costRelives = new Dictionary<int, CostRelive>();
    /// <summary>
    /// Replaced by the CostRelive row with id 1 during loading. The fresh object set here is what
    /// ReliveCost reads if loading stops before that point.
    /// </summary>
    private CostRelive PVE_CostRelive = new CostRelive();
	private readonly Dictionary<int, LotteryReward> lotteryRewards = new Dictionary<int, LotteryReward>();
    //线路
	private readonly Dictionary<int, LineName> lineNames = new Dictionary<int, LineName>();

    //lua部件配置
    public readonly IDictionary<int, Componet> partMap = new SortedDictionary<int, Componet>();
    /// <summary>
    /// Keyed by kind*100 + level. For example, kind 3 at level 2 is stored at 302, and
    /// GetCombinedPartId looks for the next level at 303.
    /// </summary>
    public readonly Dictionary<int, Componet> partKindMap = new Dictionary<int, Componet>();

    #endregion
	/// <summary>
	/// Clan expansion rows in config order. GetExpansion skips index 0 and expects ascending
	/// members.
	/// </summary>
	private List<ClanExpansion> clanExpansions = new List<ClanExpansion>();
	public List<ClanRank> clanRanks = new List<ClanRank>();
	public readonly LinkedList<VIPGift> VipGifts = new LinkedList<VIPGift>();
	private readonly List<Tip> tips = new List<Tip>();
	/// <summary>
	/// Tips whose type is 1. All other tips go to tips.
	/// </summary>
	private readonly List<Tip> tips_cup = new List<Tip>();
	
    /// <summary>
    /// Each item id listed by a card maps to that card. An item in two cards makes the Add throw.
    /// </summary>
    private readonly Dictionary<int, Card> item2card = new Dictionary<int, Card>();
	/// <summary>
	/// Item id mapped to the gem lottery row that grants it with itemNum above 0. The last such row
	/// wins.
	/// </summary>
	private readonly Dictionary<int, GemLottery> item2lottery = new Dictionary<int, GemLottery>();
	/// <summary>
	/// Item id mapped to the lottery exchange granting it with itemNum above 0, added with Add.
	/// </summary>
	private readonly Dictionary<int, LotteryExchange> item2exchange = new Dictionary<int, LotteryExchange>();
	/// <summary>
	/// Timed items (maxTime &gt; 0) mapped to the last visible shop selling them. IsTimeItem reads
	/// this together with the three maps above.
	/// </summary>
	private readonly Dictionary<int, Shop> item2shop = new Dictionary<int, Shop>();
	/// <summary>
	/// Item id mapped to one preferred visible shop, chosen among duplicates by Compare.
	/// </summary>
	private readonly Dictionary<int, Shop> itemshops = new Dictionary<int, Shop>();


	/// <summary>
	/// First halves for GetRadName.
	/// </summary>
	private readonly List<string> namePre = new List<string>();
	/// <summary>
	/// Second halves for GetRadName.
	/// </summary>
	private readonly List<string> namePost = new List<string>();
	public readonly List<LocLocalNotifi> notifications = new List<LocLocalNotifi>();
	public readonly List<OnlineReward> onlineRewards = new List<OnlineReward>();
    #region 挑战模式
	private readonly Dictionary<int, ChallengeMonster> challengeMonsters = new Dictionary<int, ChallengeMonster>();
	private readonly Dictionary<int, ChallengeMode> challengeModes = new Dictionary<int, ChallengeMode>();
	private readonly Dictionary<int, ChallengeScore> challengeScores = new Dictionary<int, ChallengeScore>();
	private readonly Dictionary<int, MonsterSkill> monsterSkills = new Dictionary<int, MonsterSkill>();
	private readonly Dictionary<int, SkillLaser> skillLasers = new Dictionary<int, SkillLaser>();
	private readonly Dictionary<int, SkillRapid> skillRapids = new Dictionary<int, SkillRapid>();
	private readonly Dictionary<int, SkillBlast> skillBlasts = new Dictionary<int, SkillBlast>();
	private readonly Dictionary<int, SkillMissile> skillMissiles = new Dictionary<int, SkillMissile>();
	private readonly Dictionary<int, SkillSpeedUp> skillSpeedUps = new Dictionary<int, SkillSpeedUp>();
	private readonly Dictionary<int, SkillHatch> skillHatches = new Dictionary<int, SkillHatch>();
	private readonly Dictionary<int, SkillShoot> skillShoots = new Dictionary<int, SkillShoot>();
    public readonly Dictionary<int, QuickGame> quickGames = new Dictionary<int, QuickGame>();
    public readonly Dictionary<int, FilterMode> filterModes = new Dictionary<int, FilterMode>();
    #endregion

    #region pve 奖励弹板
    public readonly Dictionary<int, Billboard> billboards = new Dictionary<int, Billboard>();
    public IList<Billboard> LstBillboard = new List<Billboard>();
    #endregion
    #region  pve兑换
    public readonly Dictionary<int, EndlessExchange> endlessExchanges = new Dictionary<int, EndlessExchange>();
    public IList<EndlessExchange> ListEndlessExchanges = new List<EndlessExchange>();
    #endregion
    #region  pve排行等级
    public IList<EndlessPersonalRank> ListEndlessPersonalRanks = new List<EndlessPersonalRank>();
    #endregion
    #region 无尽模式预览
    private readonly Dictionary<int, EndlessHero> endlessHeroes = new Dictionary<int, EndlessHero>();
    private readonly Dictionary<int, ServerName> servers = new Dictionary<int, ServerName>();
    #endregion
    #region pve 寻宝
    public readonly Dictionary<int, SeekProp> seekProps = new Dictionary<int, SeekProp>();
    public readonly Dictionary<int, SeekMap> seekMaps = new Dictionary<int, SeekMap>();
    public readonly Dictionary<int, SeekWeaponGroup> SeekWeapons = new Dictionary<int, SeekWeaponGroup>();
    public IList<SeekWeaponGroup> ListSeekWeapon = new List<SeekWeaponGroup>();
    #endregion
    #region 比赛goodies
    public readonly Dictionary<int, ChampionCup> championCups = new Dictionary<int, ChampionCup>();
    public readonly Dictionary<int, CCReward> championCupRewards = new Dictionary<int, CCReward>();
    public readonly IList<ChampionCup> ChampionCups = new List<ChampionCup>();
    public readonly IList<CCBoard> CCBoards = new List<CCBoard>();
    public readonly IList<CCChat> CCChats = new List<CCChat>();
    public readonly Dictionary<int, CCChat> ccChats = new Dictionary<int, CCChat>();
    //0最小分组，1初赛第一回合2初赛第二回合3初赛第三回合4初赛第四回合5复赛6淘汰赛7总决赛9没有时间，只是排序}
    public readonly Dictionary<int, List<ChampionCup>> CCShedules = new Dictionary<int, List<ChampionCup>>();
    #endregion
    #region pve 弓
    private readonly Dictionary<int, Bow> bows = new Dictionary<int, Bow>();
    #endregion

    /// <summary>
    /// Id of the first seek weapon group. Reading index 0 throws if the list is empty.
    /// </summary>
    public int SeekFirstWeaponGroup
    {
        get
        {
            return ListSeekWeapon[0].id;
        }
    }

	/// <summary>
	/// Creates the shared object on first read through InitInstance, then always returns that same
	/// object.
	/// </summary>
	public static GameData instance
	{
		get
		{
			InitInstance();
			return mInstance;
		}
	}

	/// <summary>
	/// Sorts ascending by chipid. For example, ids 7 and 4 give 3, so 4 sorts first.
	/// </summary>
	private static int CompareChipAddition(ChipAdditionData d1, ChipAdditionData d2)
	{
        return d1.chipid - d2.chipid;
	}
    /// <summary>
    /// Gem price for a revive, read from the cost column of the PvE CostRelive row.
    /// </summary>
    public  int ReliveCostGem(int num)
	{
		return ReliveCost(num,PVE_CostRelive,0);
	}
    /// <summary>
    /// Revive-coin price, read from the reliveCoin column of the same row.
    /// </summary>
    public int ReliveCostCoin(int num)
	{
        return ReliveCost(num,PVE_CostRelive,1);
	}
    /// <summary>
    /// Finds the first threshold in cost.num that is at least |num| and returns the same index of
    /// the chosen column. For example, num [1,3,5] and cost [10,20,40] with num -2 becomes 2,
    /// matches 3 at index 1, and returns 20. Both columns need at least as many entries as num.
    /// </summary>
    static int ReliveCost(int num,CostRelive cost,int type)
	{
		// The sign is dropped, so negative counts are priced like positive ones.
		num=Mathf.Abs(num);
		if(type == 0)
		{
	        for(int i = 0; i < cost.num.Count; i++)
	        {
	            if (num <= cost.num[i])
	            {
                    return cost.cost[i];
	            }
	        }				
	        // A count above every threshold gets the last entry of the column. For example, 7 with
	        // the data above gives 40.
	        return cost.cost[cost.cost.Count-1];

		}
		else
		{
	        for(int i = 0; i < cost.num.Count; i++)
	        {
	            if (num <= cost.num[i])
	            {
                    return cost.reliveCoin[i];
	            }
	        }				
	        // Same fallback for the coin column: past the last threshold, the last reliveCoin
	        // entry applies.
	        return cost.reliveCoin[cost.reliveCoin.Count-1];
		}

	}

    /// <summary>
    /// Returns PRIZE_ONE_MONTH rewards starting at dailyType * PRIZE_ONE_MONTH. For example,
    /// dailyType 1 gives entries 30 to 59. GetRange throws if loginReward is shorter than that
    /// block, and the property is null only while loginReward is null.
    /// </summary>
    public List<LoginReward> DailyRewards
    {
        get { return loginReward == null ? null : loginReward.GetRange(dailyType * PRIZE_ONE_MONTH, PRIZE_ONE_MONTH); }
    }

	/// <summary>
	/// Builds the shared object only when none exists. Later calls do nothing.
	/// </summary>
	public static void InitInstance()
	{
		if (mInstance == null)
		{
			mInstance = new GameData();
		}
	}
	private GameData()
	{
        // Any exception in the block below is caught at the end and logged, and every table after
        // the failing step stays empty. Tables filled with Dictionary.Add throw on a duplicate key
        // and so end loading early, while tables filled through the indexer keep the last row for
        // a key.
        try{
			{
	            // Suit effects must exist for GetSuitEffect, but nothing here checks that a suit's
	            // effectId entries are present in them.
	            IList<SuitEffect> suitEffects_1 = Config.getCfgData<SuitEffectMgr>().SuitEffect;

	            foreach (SuitEffect suitEffect in suitEffects_1)
	            {
	                this.suitEffects[suitEffect.id] = suitEffect;
	            }
	        }

	        {
	            IList<Suit> outfits_1 = Config.getCfgData<SuitMgr>().Suit;

	            foreach (Suit outfit in outfits_1)
	            {
	                // Copies the suit's effectId and itemId lists into fresh arrays sized to each
	                // list.
	                this.suitInfos[outfit.id] = new SuitInfo()
	                {
	                    effectId = new int[outfit.effectId.Count],
	                    suitItems = new int[outfit.itemId.Count],
	                    id = outfit.id
	                };

	                for (int i = 0; i < outfit.effectId.Count; i++)
	                {
	                    this.suitInfos[outfit.id].effectId[i] = outfit.effectId[i];
	                }

	                for (int j = 0; j < outfit.itemId.Count; j++)
	                {
	                    this.suitInfos[outfit.id].suitItems[j] = outfit.itemId[j];
	                }
	            }
	        }
			
            this.levelRewards = (List<LevelReward>)Config.getCfgData<LevelRewardMgr>().LevelReward;
			// Loads the concept texts that TextPool.GetConcept calls throughout this class read
			// later.
			TextPool.Load(Config.getCfgData<ConceptMgr>());

			this.onlineRewards = (List<OnlineReward>)Config.getCfgData<OnlineRewardMgr>().OnlineReward;
			this.notifications = (List<LocLocalNotifi>)Config.getCfgData<LocalNotifiMgr>().locLocalNotifi;

			{
				List<PlayerName1> name1s = (List<PlayerName1>)Config.getCfgData<PlayerName1Mgr>().PlayerName1;
				foreach (PlayerName1 name1 in name1s)
				{
					this.namePre.Add(name1.name.ToString());
				}				
			}
			{
				List<PlayerName2> name2s = (List<PlayerName2>)Config.getCfgData<PlayerName2Mgr>().PlayerName2;
				foreach (PlayerName2 name2 in name2s)
				{
					this.namePost.Add(name2.name);
				}				
			}
			{
				List<Tip> tipList = (List<Tip>)Config.getCfgData<TipsMgr>().Tips;
				foreach (Tip tip in tipList)
	            {
	                // Type 1 tips feed GetCCupTip. Every other type feeds GetTip.
	                if (tip.type == 1)
	                {
	                    this.tips_cup.Add(tip);
	                }
	                else
	                {
	                    this.tips.Add(tip);
	                }
				}
			}
			this.notices = (List<Notice>)Config.getCfgData<NoticeMgr>().Notice;


            {
                // Equip groups are loaded before shops because each shop is grouped by looking up
                // its item's subType here.
                EquipGroupMgr equipGroupMgr = Config.getCfgData<EquipGroupMgr>();
                foreach (EquipGroup equipGroup in equipGroupMgr.EquipGroup)
                {
                    groupMap[equipGroup.id] = equipGroup;
                }
            }

            {
                ShopMgr shopMgr = Config.getCfgData<ShopMgr>();
				ItemMgr itemMgr = Config.getCfgData<ItemMgr>();
				// Items are loaded before shops so each shop can find its item in itemMap.
				foreach (Item item in itemMgr.Item)
				{
					this.itemMap[item.id] = item;
					// A row with both maxTime and durability set is only logged as an error. It is
					// still stored.
					if (item.maxTime > 0 && item.durability > 0)
					{
                        Debug.LogError(String.Format("{0}({1}) is conflicted (maxTime > 0 && durability > 0).", item.name, item.id));
					}
					// Rarity 1 items record their modelType in LegendModelType.
					if (item.rarity == 1)
					{
						this.LegendModelType.Add(item.modelType);
					}
				}
                // Remember the rename-card shop and its group list so it can be moved to the front
                // after the loop.
                Shop tmp = null;
                LinkedList<Shop> tmpGroup = null;
                foreach (Shop shop in shopMgr.Shop)
                {
                    // Hidden shops are stored apart and skip grouping, shopItems and itemshops
                    // entirely.
                    if (shop.visible < 1)
                    {
                        this.hiddenShops[shop.id] = shop;
                        continue;
                    }
					Item item;
                    // On a miss TryGetValue leaves item null, so the shop is not grouped below but
                    // is still indexed in shopItems and itemshops.
                    if (!itemMap.TryGetValue(shop.itemId, out item))
                    {
                        Debug.Log("the item list[item.json] doesnot contains the item itemId=" + shop.itemId + " in shop");
                    }
                    if(item!=null)
                    {
                        if (shop.hot)
                        {
                            hotItems.AddLast(shop);
                        }
                        EquipGroup equip;
                        // The item's subType is an EquipGroup id. Its group value picks the
                        // groupItems list, and the id itself picks the typeItems list.
                        if (groupMap.TryGetValue(item.subType, out equip))
                        {
                            int group = equip.group;
                            LinkedList<Shop> shops;
                            if (!groupItems.TryGetValue(group, out shops))
                            {
                                shops = new LinkedList<Shop>();
                                groupItems[group] = shops;
                            }
                            shops.AddLast(shop);

                            LinkedList<Shop> shops2;
                            if (!typeItems.TryGetValue(equip.id, out shops2))
                            {
                                shops2 = new LinkedList<Shop>();
                                typeItems[equip.id] = shops2;
                            }
                            shops2.AddLast(shop);
							// If several visible shops sell the rename item, the last one seen is
							// the one moved.
							if (item.id == ITEM_RENAME_ID)
							{
								tmp = shop;
								tmpGroup = shops;
							}
                        }
                        else
                        {
                            Debug.Log("item subtype doesnot contains in the group item subType =" + item.subType);
                        }
                    }
                    // Written after the grouping step, so a later shop with the same id replaces
                    // the earlier one here but stays in the lists it was added to.
                    shopItems[shop.id] = shop;
                    if (shop.itemId > 0)
                    {
                        Shop deshop;
                        if (itemshops.TryGetValue(shop.itemId, out deshop))
                        {
                            // When two shops sell the same item, Compare keeps the gem-priced one,
                            // then the bloodGem-priced one, else the earlier one.
                            deshop = Compare(deshop, shop);
                        }
                        else
                        {
                            deshop = shop;
                        }
                        itemshops[shop.itemId] = deshop;

                        // Only timed items are tracked here, and a later shop for the same item
                        // replaces the earlier one.
                        if (item != null && item.maxTime > 0)
                        {
                            item2shop[shop.itemId] = shop;
                        }
                    }
                }
				// Moves the rename shop to the head of its group list only. Its place in typeItems
				// is unchanged. For example, group list [A, R, B] becomes [R, A, B].
				if (tmp != null)
				{
					tmpGroup.Remove(tmp);
					tmpGroup.AddFirst(tmp);
				}
            }

            {
                GunMgr gunMgr = Config.getCfgData<GunMgr>();
                foreach (Gun gun in gunMgr.Gun)
                {
                    gunData[gun.id] = gun;                    
                }

                WeaponSightOffsetMgr weaponSightOffsetMgr = Config.getCfgData<WeaponSightOffsetMgr>();
                foreach(var offset in weaponSightOffsetMgr.WeaponSightOffset)
                {
                    sightOffsets[offset.id] = offset;
                }

                AmmoMgr ammoMgr = Config.getCfgData<AmmoMgr>();
                foreach (Ammo ammo in ammoMgr.Ammo)
                {
                    ammoData[ammo.id] = ammo;
                }

                AmmobagMgr ammobagMgr = Config.getCfgData<AmmobagMgr>();
                foreach (Ammobag ammobag in ammobagMgr.Ammobag)
                {
                    ammobags[ammobag.id] = ammobag;
                }

                ArmorMgr armorMgr = Config.getCfgData<ArmorMgr>();
                foreach (Armor armor in armorMgr.Armor)
                {
                    armorData[armor.id] = armor;
                }

                MeleeMgr meleeMgr = Config.getCfgData<MeleeMgr>();
                foreach (Melee melee in meleeMgr.Melee)
                {
                    meleeData[melee.id] = melee;
                }

                TierMgr tierMgr = Config.getCfgData<TierMgr>();
                // Kept as the config list itself, so its order is what GetTierByScore scans.
                this.tierData = (List<Tier>)tierMgr.Tier;

                GrenadeMgr grenadeMgr = Config.getCfgData<GrenadeMgr>();
                foreach (Grenade grenade in grenadeMgr.Grenade)
                {
                    grenadeData[grenade.id] = grenade;
                }

				LauncherMgr launcherMgr = Config.getCfgData<LauncherMgr>();
				foreach (Launcher launcher in launcherMgr.Launcher)
				{
					this.launchers[launcher.id] = launcher;
				}

				var coeffMgr=Config.getCfgData<DamageCoefficientMgr>();
				foreach (DamageCoefficient coef in coeffMgr.DamageCoefficient)
				{
					// Keyed by hitPartId with Add. GetCoefficient expects keys 1 to 5 to exist.
					coefficients.Add(coef.hitPartId, coef);
				}

                SAPIMgr sapiMgr = Config.getCfgData<SAPIMgr>();
                foreach (SAPI sapi in sapiMgr.SAPI)
                {
                    this.sapiData[sapi.id] = sapi;
                }

                PriceMgr priceMgr = Config.getCfgData<PriceMgr>();
                foreach (Price price in priceMgr.Price)
                {
                    priceMap[price.id] = price;
                }

                SightMgr sightMgr = Config.getCfgData<SightMgr>();
                foreach (Sight sight in sightMgr.Sight)
                {
					this.sightData.Add(sight.id, sight);
                }

                SlotMachineMgr slotMgr = Config.getCfgData<SlotMachineMgr>();
				foreach (SlotMachine slot in slotMgr.SlotMachine)
				{
					this.slotMachines.Add(slot.id, slot);
				}

                VIPMgr vipMgr = Config.getCfgData<VIPMgr>();
                foreach (VIP vip in vipMgr.VIP)
                {
                    // Keyed by vipLevel, not by row id, so GetVip takes a level.
                    this.vips.Add(vip.vipLevel, vip);
                }

                VIPGiftMgr vipGiftMgr = Config.getCfgData<VIPGiftMgr>();
                foreach (VIPGift gift in vipGiftMgr.VIPGift)
                {
                    this.vipGifts.Add(gift.id, gift);
                    // VipGifts keeps config order for display, while vipGifts gives lookup by id.
                    this.VipGifts.AddLast(gift);
                }

                this.ResearchPointMax = 0;
                ResearchTalentMgr researchTalentMgr = Config.getCfgData<ResearchTalentMgr>();
                foreach (ResearchTalent researchTalent in researchTalentMgr.ResearchTalent)
                {
                    this.researchTalents.Add(researchTalent.id, researchTalent);
                    // Example: three research talents with maxLevel 5, 5 and 10 give
                    // ResearchPointMax 20.
                    this.ResearchPointMax += researchTalent.maxLevel;
                }

                TalentPointMax = 0;
                TalentMgr talentMgr = Config.getCfgData<TalentMgr>();
                foreach (Talent talent in talentMgr.Talent)
                {
                    this.talents.Add(talent.id, talent);
                    TalentPointMax += talent.maxLevel;

                    List<int> ids;
                    // Groups talent ids by the points needed to unlock them. A new list is created
                    // the first time each unlockPoints value is seen.
                    if (!this.unlockTalents.TryGetValue(talent.unlockPoints, out ids))
                    {
                        ids = new List<int>();
                        this.unlockTalents.Add(talent.unlockPoints, ids);
                    }
					this.talentNames[talent.type]=talent.name;
                    ids.Add(talent.id);
                }
                RefitEntryMgr refitEntryMgr = Config.getCfgData<RefitEntryMgr>();
                foreach (RefitEntry refitEntry in refitEntryMgr.RefitEntry)
                {
                    this.refitEntries.Add(refitEntry.id, refitEntry);
                }
            }

			{
				GemLotteryMgr gemLotteryMgr = Config.getCfgData<GemLotteryMgr>();
				foreach (GemLottery gemLottery in gemLotteryMgr.GemLottery)
				{
					this.gemLotteries.Add(gemLottery.id, gemLottery);
					// Only lottery rows that grant an item with a positive count are indexed by
					// item.
					if (gemLottery.itemNum > 0)
					{
						this.item2lottery[gemLottery.item] = gemLottery;
					}
				}

				LotteryPriceMgr lotteryPriceMgr = Config.getCfgData<LotteryPriceMgr>();
				foreach (LotteryPrice lotteryPrice in lotteryPriceMgr.LotteryPrice)
				{
					this.lotteryPrices.Add(lotteryPrice.id, lotteryPrice);
				}

				LotteryExchangeMgr lotteryExchangeMgr = Config.getCfgData<LotteryExchangeMgr>();
				foreach (LotteryExchange lotteryExchange in lotteryExchangeMgr.LotteryExchange)
				{
					this.lotteryExchanges.Add(lotteryExchange.id, lotteryExchange);
					if (lotteryExchange.itemNum > 0)
					{
						this.item2exchange.Add(lotteryExchange.item, lotteryExchange);
					}
				}

				GiftMgr giftMgr = Config.getCfgData<GiftMgr>();
				// Temporary map from chipid to its collected gift levels, turned into GiftChips
				// after the loop.
				Dictionary<int, ChipAdditionData> chipDatas = new Dictionary<int, ChipAdditionData>();
				foreach (Gift gift in giftMgr.Gift)
				{
					// Gifts are keyed by giftLevel, so GetGift takes a level, and a repeated level
					// stops loading.
					this.gifts.Add(gift.giftLevel, gift);

					LinkedList<Gift> gs;
					if (!this.sortGifts.TryGetValue(gift.type, out gs))
					{
						this.sortGifts[gift.type] = gs = new LinkedList<Gift>();
					}
					gs.AddLast(gift);


                    // Example: gift levels 1 and 2 with chip 7 and level 3 with chip 4 become chip
                    // 7 holding {1, 2} and chip 4 holding {3}.
                    if (gift.chipid > 0)
                    {
                        ChipAdditionData data ;
                        if (!chipDatas.TryGetValue(gift.chipid, out data))
                        {
                            chipDatas[gift.chipid] = data = new ChipAdditionData() { chipid = gift.chipid };
                        }
                        data.giftids.Add(gift.giftLevel);
                    }
				}
                // Cleared before refilling, then sorted by chipid. The example above ends as [chip
                // 4, chip 7].
                GiftChips.Clear();
                foreach (var data in chipDatas)
                {
                    GiftChips.Add(data.Value);
                }
                GiftChips.Sort(CompareChipAddition);

				CardMgr cardMgr = Config.getCfgData<CardMgr>();
				foreach (Card card in cardMgr.Card)
				{
					this.cards.Add(card.id, card);

					foreach (var item in card.item)
					{
						this.item2card.Add(item, card);
					}
				}

				LivenessMgr livenessMgr = Config.getCfgData<LivenessMgr>();
				foreach (Liveness liveness in livenessMgr.Liveness)
				{
					// Liveness rows keyed by type and live rewards by liveLevel, each with Add.
					this.livenesses.Add(liveness.type, liveness);
				}

				LiveRewardMgr liveRewardMgr = Config.getCfgData<LiveRewardMgr>();
				foreach (LiveReward liveReward in liveRewardMgr.LiveReward)
				{
					this.liveRewards.Add(liveReward.liveLevel, liveReward);
				}

				EquipSetPriceMgr equipSetPriceMgr = Config.getCfgData<EquipSetPriceMgr>();
				foreach (EquipSetPrice equipSetPrice in equipSetPriceMgr.EquipSetPrice)
				{
					this.equipSetPrices.Add(equipSetPrice.id, equipSetPrice);
				}

				RankUnlockMgr rankUnlockMgr = Config.getCfgData<RankUnlockMgr>();
				foreach (RankUnlock rankUnlock in rankUnlockMgr.RankUnlock)
				{
					this.rankUnlocks.Add(rankUnlock.name, rankUnlock);
				}


                #region activity noitices
                ActivityBoardMgr boardMgr = Config.getCfgData<ActivityBoardMgr>();
                foreach (ActivityBoard board in boardMgr.ActivityBoard)
                {
					// Boards with ids 1, 4 and 10 are left out entirely while
					// GlobalConfigs.isInReview is set.
					if ((board.id == 4 || board.id == 10 || board.id == 1) && GlobalConfigs.isInReview)
					{
						continue;
					}
                    this.boards.Add(board.id, board);
                    // A trimmed platform of 2 characters or fewer counts as no platform list.
                    // Otherwise it is split on commas without trimming each name, so "a, b" stores
                    // " b" with its space.
                    var platform = board.platform.Trim();
                    if (platform.Length > 2)
                    {
                        var plats = platform.Split(',');
                        foreach (var plat in plats)
                        {
                            List<int> boardIds;
                            if (!platboards.TryGetValue(plat, out boardIds))
                            {
                                boardIds = new List<int>();
                                platboards.Add(plat, boardIds);
                            }
                            boardIds.Add(board.id);
                        }
                    }

                    // Every kept board is listed under its group, whether or not it names
                    // platforms.
                    List<int> boardIds2;
                    if (!groupboards.TryGetValue(board.group, out boardIds2))
                    {
                        boardIds2 = new List<int>();
                        groupboards.Add(board.group, boardIds2);
                    }
                    boardIds2.Add(board.id);
                }
                #endregion

                PresentItemMgr presentItemMgr = Config.getCfgData<PresentItemMgr>();
                foreach (PresentItem presentItem in presentItemMgr.PresentItem)
                {
                    this.presentItems.Add(presentItem.id, presentItem);
                }

                #region costom part
                SubjoinMgr subjoinMgr = Config.getCfgData<SubjoinMgr>();
				foreach (var subjoinItem in subjoinMgr.Subjoin)
				{
					this.subjoins[subjoinItem.id] = subjoinItem;

					// Find is a linear scan, used to keep each actor part name once.
					if (!string.IsNullOrEmpty(subjoinItem.actorPart) && this.ActorParts.Find(subjoinItem.actorPart) == null)
					{
						this.ActorParts.AddLast(subjoinItem.actorPart);
					}				
				}

				SubjoinOffsetMgr subjoinOffsetMgr = Config.getCfgData<SubjoinOffsetMgr>();
				foreach (var subjoinOffset in subjoinOffsetMgr.SubjoinOffset)
				{
					Dictionary<int, SubjoinOffset> subjoinActorOffsets;
					if (!this.subjoinOffsets.TryGetValue(subjoinOffset.id, out subjoinActorOffsets))
					{
						this.subjoinOffsets[subjoinOffset.id] = subjoinActorOffsets = new Dictionary<int, SubjoinOffset>();
					}
					subjoinActorOffsets[subjoinOffset.actorid] = subjoinOffset;
				}

				FreeSubjoinMgr freeSubjoinMgr = Config.getCfgData<FreeSubjoinMgr>();
				foreach (var freeSubjoin in freeSubjoinMgr.FreeSubjoin)
				{
					Dictionary<int, List<FreeSubjoin>> freeActorSubjoins;
					if (!this.freeSubjoins.TryGetValue(freeSubjoin.actorid, out freeActorSubjoins))
					{
						this.freeSubjoins[freeSubjoin.actorid] = freeActorSubjoins = new Dictionary<int, List<FreeSubjoin>>();
					}

					LinkedList<string> freePartCandidates;
					if (!this.freeParts.TryGetValue(freeSubjoin.actorid, out freePartCandidates))
					{
						this.freeParts[freeSubjoin.actorid] = freePartCandidates = new LinkedList<string>();
					}
					// AddFirst puts each actor's part names in reverse config order.
					freePartCandidates.AddFirst(freeSubjoin.actorPart);


					List<FreeSubjoin> actorSubjoins;
					if (!freeActorSubjoins.TryGetValue(freeSubjoin.linkPos, out actorSubjoins))
					{
						freeActorSubjoins[freeSubjoin.linkPos] = actorSubjoins = new List<FreeSubjoin>();
					}
					actorSubjoins.Add(freeSubjoin);
				}
                #endregion

                BioPropertyMgr bioPropertyMgr = Config.getCfgData<BioPropertyMgr>();
                foreach (BioProperty bioProperty in bioPropertyMgr.BioProperty)
                {
                    this.bioProperties.Add(bioProperty.id, bioProperty);
                }

                BioSkillMgr bioSkillMgr = Config.getCfgData<BioSkillMgr>();
                foreach (BioSkill bioSkill in bioSkillMgr.BioSkill)
                {
                    this.bioSkills.Add(bioSkill.id, bioSkill);
                }

				DailyTaskMgr dailyTaskMgr = Config.getCfgData<DailyTaskMgr>();
				foreach (var task in dailyTaskMgr.DailyTask)
				{
					this.dailyTasks.Add(task.id, task);

					DailyTasks.AddLast(task);
				}

				GemGachaMgr gemGachaMgr = Config.getCfgData<GemGachaMgr>();
				foreach (var gacha in gemGachaMgr.GemGacha)
				{
					this.gemGachas.Add(gacha.ID, gacha);

					LinkedList<GemGacha> gachaList;
					if (!this.typeGemGachas.TryGetValue(gacha.type, out gachaList))
					{
						this.typeGemGachas[gacha.type] = gachaList = new LinkedList<GemGacha>();
					}
					gachaList.AddLast(gacha);

					// A later chanceType 2 row overwrites the month id. The daily id is only taken
					// while it is still 0, so the first chanceType 1 row wins.
					if (gacha.chanceType == 2)
					{
						TopMonthGachaId = gacha.ID;
					}
					else if (gacha.chanceType == 1 && TopDailyGachaId == 0)
					{
						TopDailyGachaId = gacha.ID;
					}
				}

				GachaRPMgr gachaRPMgr = Config.getCfgData<GachaRPMgr>();
				foreach (var gachaRP in gachaRPMgr.GachaRP)
				{
					this.gachaRPs[gachaRP.id] = gachaRP;
				}
			} 

			{
				FusionMgr fusionMgr = Config.getCfgData<FusionMgr>();
				foreach (Fusion fusion in fusionMgr.Fusion)
				{
					this.fusions[fusion.partsId] = fusion;
				}
			}
			{
				PropMgr propMgr = Config.getCfgData<PropMgr>();
				foreach (Prop prop in propMgr.Prop)
				{
					this.propConfigs[prop.id] = prop;
				}
			}
			{
				ChallengeMonsterMgr challengeMonsterMgr = Config.getCfgData<ChallengeMonsterMgr>();
				// Only the three challenge tables are null-checked. A missing manager anywhere
				// else throws and ends loading.
				if(challengeMonsterMgr != null)
				{
					foreach (ChallengeMonster challengeMonster in challengeMonsterMgr.ChallengeMonster)
					{
						this.challengeMonsters[challengeMonster.id] = challengeMonster;
					}
				}

			} 
			{
				ChallengeModeMgr challengeModeMgr = Config.getCfgData<ChallengeModeMgr>();
				if(challengeModeMgr != null)
				{
					foreach (ChallengeMode challengeMode in challengeModeMgr.ChallengeMode)
					{
						this.challengeModes[challengeMode.id] = challengeMode;
					}
				}

			} 
			{
				ChallengeScoreMgr challengeScoreMgr = Config.getCfgData<ChallengeScoreMgr>();
				if(challengeScoreMgr != null)
				{
					foreach (ChallengeScore challengeScore in challengeScoreMgr.ChallengeScore)
					{
						this.challengeScores[challengeScore.id] = challengeScore;
					}
				}

			} 
			{ 
				MonsterSkillMgr monsterSkillMgr = Config.getCfgData<MonsterSkillMgr>();
				foreach (MonsterSkill monsterSkill in monsterSkillMgr.MonsterSkill)
				{
					this.monsterSkills[monsterSkill.Id] = monsterSkill;
				}
			}
            {
                SkillLaserMgr laserMgr = Config.getCfgData<SkillLaserMgr>();
                foreach (var laser in laserMgr.SkillLaser)
                {
                    skillLasers[laser.Id] = laser;
                }
            }
            {
                SkillRapidMgr laserMgr = Config.getCfgData<SkillRapidMgr>();
                foreach (var laser in laserMgr.SkillRapid)
                {
                    skillRapids[laser.Id] = laser;
                }
            }
            {
                SkillBlastMgr laserMgr = Config.getCfgData<SkillBlastMgr>();
                foreach (var laser in laserMgr.SkillBlast)
                {
                    skillBlasts[laser.Id] = laser;
                }
            }
            {
                QuickGameMgr quickGameMgr = Config.getCfgData<QuickGameMgr>();
                foreach (var quickGame in quickGameMgr.QuickGame)
                {
                    this.quickGames[quickGame.id] = quickGame;
                }
            }
            
            {
                com.syvanex.data.FilterModeMgr filterModeMgr = Config.getCfgData<com.syvanex.data.FilterModeMgr>();
                foreach (var filterMode in filterModeMgr.FilterMode)
                {
                    this.filterModes[filterMode.id] = filterMode;
                }
            }

            // Replaces the field with the config list itself and indexes it by id.
            LstBillboard = Config.getCfgData<BillboardMgr>().Billboard;
            foreach (var bilboard in LstBillboard)
            {
                this.billboards[bilboard.id] = bilboard;
            }

			ListEndlessExchanges = Config.getCfgData<EndlessExchangeMgr>().EndlessExchange;
            foreach (var endlessExchange in ListEndlessExchanges)
            {
                this.endlessExchanges[endlessExchange.id] = endlessExchange;
            }

            ListEndlessPersonalRanks = Config.getCfgData<EndlessPersonalRankMgr>().EndlessPersonalRank;

			IList<EndlessHero> endheroes = Config.getCfgData<EndlessHeroMgr>().EndlessHero;
			foreach (var endlessHero in endheroes)
			{
				this.endlessHeroes[endlessHero.round]=endlessHero;
			}
			IList<ServerName> sname = Config.getCfgData<ServerNameMgr>().ServerName;
			foreach (var serv in sname)
			{
				this.servers[serv.id]=serv;
			}
			{
				// i counts props in the current tab and ic is the tab index. With PropPerGroup 6,
				// 14 props give tab 0 with 6, tab 1 with 6 and tab 2 with 2.
				int i=0,ic=0;
				InitialPropsMgr initialPropsMgr = Config.getCfgData<InitialPropsMgr>();
				foreach (InitialProp initialProp in initialPropsMgr.InitialProps)
				{
					this.initialPropMap[initialProp.Id] = initialProp;
					LinkedList<InitialProp> initProps;
					if (!initialProps.TryGetValue(ic, out initProps))
					{
						initialProps[ic] = initProps = new LinkedList<InitialProp>();
					}
					initProps.AddLast(initialProp);
					if (++i == PropPerGroup)
					{
						ic++;
						i = 0;
					}
				}
			}

            clanExpansions = (List<ClanExpansion>)Config.getCfgData<ClanExpansionMgr>().ClanExpansion;
            clanRanks = (List<ClanRank>)Config.getCfgData<ClanRankMgr>().ClanRank;
            loginReward = (List<LoginReward>)Config.getCfgData<LoginRewardMgr>().LoginReward;

            IList<SkillMissile> list_missile = Config.getCfgData<SkillMissileMgr>().SkillMissile;
            foreach (var missile in list_missile)
            {
                this.skillMissiles.Add(missile.Id, missile);
            }
            IList<SkillSpeedUp> list_speedup = Config.getCfgData<SkillSpeedUpMgr>().SkillSpeedUp;
            foreach (var speedup in list_speedup)
            {
                this.skillSpeedUps.Add(speedup.Id, speedup);
            }
            IList<SkillHatch> list_hatch = Config.getCfgData<SkillHatchMgr>().SkillHatch;
            foreach (var hatch in list_hatch)
            {
                this.skillHatches.Add(hatch.Id, hatch);
            }
            IList<SkillShoot> list_shoot = Config.getCfgData<SkillShootMgr>().SkillShoot;
            foreach (var shoot in list_shoot)
            {
                this.skillShoots.Add(shoot.Id, shoot);
            }

            IList<CostRelive> costRelive = Config.getCfgData<CostReliveMgr>().CostRelive;
            foreach (var relive in costRelive)
            {
                this.costRelives[relive.id] = relive;
            }

            // The PvE revive row must have id 1. Without it this indexer throws and the remaining
            // tables are not loaded.
            PVE_CostRelive = costRelives[1];

            IList<LotteryReward> rewards = Config.getCfgData<LotteryRewardMgr>().LotteryReward;
            foreach (var reward in rewards)
            {
                this.lotteryRewards[reward.id] = reward;
            }
            {
                IList<SeekProp> seekProps = Config.getCfgData<SeekPropMgr>().SeekProp;
                // The first SeekProp row becomes the icon fallback. An empty list throws here.
                SeekPropDefault = seekProps[0];

                foreach (var seekProp in seekProps)
                {
                    this.seekProps[seekProp.id] = seekProp;
                }

                IList<SeekMap> seekMaps = Config.getCfgData<SeekMapMgr>().SeekMap;
                foreach (var seekMap in seekMaps)
                {
                    this.seekMaps[seekMap.id] = seekMap;
                }

                ListSeekWeapon = Config.getCfgData<SeekWeaponGroupMgr>().SeekWeaponGroup;
                foreach (var seek in ListSeekWeapon)
                {
                    this.SeekWeapons[seek.id] = seek;
                }
            }

            LineNameMgr LineNameMgr = Config.getCfgData<LineNameMgr>();
            foreach (var item in LineNameMgr.LineName)
            {
                lineNames[item.id] = item;
            }

            // Cups are indexed before schedules because the schedule step resolves cup ids through
            // GetChampionCup.
            ChampionCups = Config.getCfgData<ChampionCupMgr>().ChampionCup;
            foreach (var item in ChampionCups)
            {
                championCups[item.id] = item;
            }
            var CCRewardMgr = Config.getCfgData<CCRewardMgr>().CCReward;
            foreach (var item in CCRewardMgr)
            {
                championCupRewards[item.id] = item;
            }
            CCBoards = Config.getCfgData<CCBoardMgr>().CCBoard;
            CCChats = Config.getCfgData<CCChatMgr>().CCChat;
            foreach (var item in CCChats)
            {
                ccChats[item.id] = item;
            }
            //0最小分组，1初赛第一回合2初赛第二回合3初赛第三回合4初赛第四回合5复赛6淘汰赛7总决赛9没有时间，只是排序}
            {
                var list = Config.getCfgData<CCScheduleMgr>().CCSchedule;
                foreach (var item in list)
                {
                    List<ChampionCup> cups;
                    // Rows with the same schedule id append to one list. Cup ids with no cup are
                    // skipped.
                    if(!CCShedules.TryGetValue(item.id,out cups))
                    {
                        CCShedules[item.id] = cups = new List<ChampionCup>();
                    }
                    foreach (var cupid in item.group)
                    {
                        var cup = GetChampionCup(cupid);
                        if(cup!=null)
                        {
                            cups.Add(cup);
                        }
                    }
                }
            }
			{
				IList<Bow> cfgBows=Config.getCfgData<BowMgr>().Bow;
				foreach(Bow bw in cfgBows)
				{
					bows[bw.id]=bw;
				}
			}
            foreach (var part in Config.getCfgData<ComponetsMgr>().Componets)
            {
                partMap[part.id] = part;
                // Two parts with the same kind and level leave only the later one in partKindMap,
                // while partMap keeps both by id.
                partKindMap[part.kind*100 + part.level]=part;
            }
            if(onConfigLoaded!=null)
            {
                onConfigLoaded();
            }

        }
        catch (Exception e)
        {
            // Logs the exception and lets construction finish, so instance still returns an object
            // whose later tables may be empty.
            Debug.LogError(e);
        }
	}
    /// <summary>
    /// Picks a random tip, or returns a fixed placeholder string when no non-cup tips were loaded.
    /// </summary>
    public string GetTip()
    {
        return tips.Count > 0 ? tips[random.Next(tips.Count)].tip : " null  null  null  null  null  null ";
    }

    /// <summary>
    /// Random cup tip, or an empty string when there are none.
    /// </summary>
    public string GetCCupTip()
    {
        return tips_cup.Count > 0 ? tips_cup[random.Next(tips_cup.Count)].tip : string.Empty;
    }

    /// <summary>
    /// Unlike the tip getters there is no empty check, so an empty notice list throws on index 0.
    /// </summary>
    public string GetNotice()
    {
        return notices[random.Next(notices.Count)].content;
    }


    /// <summary>
    /// Draws random first and second halves until their combined length is under 8, then joins
    /// them. The loop only ends once such a pair is drawn, and an empty list throws.
    /// </summary>
    public string GetRadName()
    {
        while (true)
        {
            var pre = namePre[random.Next(0, namePre.Count)];
            var post = namePost[random.Next(0, namePost.Count)];
            if (pre.Length + post.Length < 8)
            {
                return pre + post;
            }
        }
    }
    /// <summary>
    /// index is 1-based, so 1 returns the first online reward.
    /// </summary>
    public OnlineReward GetOnlineReward(int index)
    {
        return this.onlineRewards[index - 1];
    }

	public EquipGroup getEquipGroup(int id)
	{
		EquipGroup group;
		if (groupMap.TryGetValue(id, out group))
		{
			return group;
		}
		return null;
	}


    public Prop GetProp(int id)
    {
        Prop prop;
        if (propConfigs.TryGetValue(id, out prop))
        {
            return prop;
        }
        return null;
    }
	/// <summary>
	/// Hot shops report EQUIP_GROUP_HOT. Otherwise the item's subType picks the group, with
	/// EQUIP_GROUP_HOT as the fallback.
	/// </summary>
	public int GetShopGroup(Shop shop)
	{
		if (shop.hot)
		{
			return EQUIP_GROUP_HOT;
		}
        Item item = getItem(shop.itemId);
		EquipGroup equip;
		return groupMap.TryGetValue(item.subType, out equip) ? equip.group : EQUIP_GROUP_HOT;
	}
	/// <summary>
	/// Returns the live lists built while loading, not copies. A group with no shops gives null.
	/// </summary>
	public LinkedList<Shop> getGroupItems(int id)
	{
		if (id == EQUIP_GROUP_HOT)
		{
			return hotItems;
		}
		LinkedList<Shop> lst;
		return groupItems.TryGetValue(id, out lst) ? lst : null;
	}

	/// <summary>
	/// Lists by EquipGroup id. null when no visible shop used that id.
	/// </summary>
	public LinkedList<Shop> getTypeItems(int type)
	{
		LinkedList<Shop> shops;
		return typeItems.TryGetValue(type, out shops) ? shops : null;
	}

    /// <summary>
    /// Looks in visible shops first, then hidden ones. null if neither has the id.
    /// </summary>
    public Shop getShop(int shopid)
    {
        Shop shop;
        if (shopItems.TryGetValue(shopid, out shop))
        {
            return shop;
        }
        if (this.hiddenShops.TryGetValue(shopid, out shop))
        {
            return shop;
        }
        return null;
    }

    public Shop GetShop(int item, int version)
    {
        return null;
    }

	/// <summary>
	/// null when the id is missing, because TryGetValue leaves the out value at its default.
	/// </summary>
	public Price getPrice(int id)
    {
        Price price;
        priceMap.TryGetValue(id, out price);
        return price;
    }

    public Item getItem(int id)
    {
        Item itemData;
        itemMap.TryGetValue(id, out itemData);
        return itemData;
    }

    public Gun GetGun(int id)
    {
        Gun gun;
        gunData.TryGetValue(id, out gun);
        return gun;
    }
    public WeaponSightOffset GetOffset(int id)
    {
        WeaponSightOffset offset;
        return sightOffsets.TryGetValue(id, out offset) ? offset : null;
    }

    public Ammo GetAmmo(int id)
    {
        Ammo ammo;
        return ammoData.TryGetValue(id, out ammo) ? ammo : null;
    }

    public Ammobag GetAmmobag(int id)
	{
		Ammobag ammobag;
		return ammobags.TryGetValue(id, out ammobag) ? ammobag : null;
	}

    public Grenade GetGrenade(int id)
    {
        Grenade grenade;
        grenadeData.TryGetValue(id, out grenade);
        return grenade;
    }

    public Armor GetArmor(int id)
    {
        Armor armor;
        armorData.TryGetValue(id, out armor);
        return armor;
    }

    public Bow GetBow(int id)
    {
		Bow bow;
		return bows.TryGetValue(id, out bow) ? bow : null;
	}

    public Melee GetMelee(int id)
    {
        Melee melee;
        meleeData.TryGetValue(id, out melee);
        return melee;
    }

    /// <summary>
    /// Scans from the highest tier down and returns the first whose score is reached. With scores
    /// [0, 100, 300], a score of 250 returns the tier at 100.
    /// </summary>
    public Tier GetTierByScore(int score)
    {
        for (int i = tierData.Count - 1; i >= 0; i--)
        {
            if (score >= tierData[i].score)
            {
                return tierData[i];
            }
        }
        // Scores below every threshold fall back to the first tier.
        return tierData[0];
    }
	public Tier DefaultTier
	{
		get
		{
			return tierData[0];
		}
	}
	/// <summary>
	/// Tier name plus "+" and the points above that tier's score. With the tiers above, 250 gives
	/// the 100 tier's name followed by "+150", and exactly 100 gives the name alone.
	/// </summary>
	public static string ToTierPlus(int points)
	{
        sb_tier.Remove(0, sb_tier.Length);
        Tier tier = instance.GetTierByScore(points);
        int plus = points-tier.score;
        sb_tier.Append(tier.name);
		if (plus > 0)
        {
			sb_tier.Append("+").Append(plus);
		}
		return sb_tier.ToString();
	}
    /// <summary>
    /// Treats id as 1-based into tierData. Ids below 1 give 0, and ids past the end are clamped to
    /// the last tier. For example, id 9 with 3 tiers returns the third tier's score.
    /// </summary>
    public int GetTierScore(int id)
    {
        if (id < 1)
        {
            return 0;
        }
        if (id > tierData.Count)
        {
            id = tierData.Count;
        }
        return tierData[id - 1].score;
    }

    public SAPI GetSAPI(int id)
    {
        SAPI sapi;
        sapiData.TryGetValue(id, out sapi);
        return sapi;
    }

	public Sight GetSight(int id)
	{
		Sight result;
        return sightData.TryGetValue(id, out result) ? result : null;
	}

	public Launcher GetLauncher(int id)
	{
        Launcher result;
        return launchers.TryGetValue(id, out result) ? result : null;
	}

	/// <summary>
	/// Hit ids outside 1 to 5 are logged and treated as 5. The indexer then throws if that key was
	/// not loaded.
	/// </summary>
	public DamageCoefficient GetCoefficient(int hitid)
	{
		if (hitid < 1 || hitid > 5)
		{
			Debug.Log("part missing," + hitid);
			hitid = 5;
		}

		return coefficients[hitid];
	}

	public SlotMachine GetSlot(int id)
	{
		SlotMachine result;
        return slotMachines.TryGetValue(id, out result) ? result : null;
	}

	public VIP GetVip(int level)
	{
		VIP result;
        return vips.TryGetValue(level, out result) ? result : null;
	}

	public VIPGift GetVipGift(int id)
	{
		VIPGift result;
        return vipGifts.TryGetValue(id, out result) ? result : null;
	}

	/// <summary>
	/// Returns a new VIP holding the summed exp and gold of every level up to and including level,
	/// with recharge from that level alone. For example, levels 1 to 3 with exp 10, 20 and 30 give
	/// exp 30 for level 2. An unknown level returns null.
	/// </summary>
	public VIP GetVipIncome(int level)
	{
		VIP vip = GetVip(level);
		if (vip == null)
		{
			return null;
		}
        VIP income = new VIP();
        income.vipLevel = level;
        income.recharge = vip.recharge;
		foreach (KeyValuePair<int, VIP> kv in vips)
		{
			if (kv.Value.vipLevel <= level)
			{
				income.exp += kv.Value.exp;
                income.gold += kv.Value.gold;
			}			
		}
		return income;
	}

    public ResearchTalent GetResearchTalent(int id)
    {
		ResearchTalent result;
        return researchTalents.TryGetValue(id, out result) ? result : null;	
	}

    public Dictionary<int, ResearchTalent> ResearchTalents
    {
        get { return researchTalents; }
    }

    public Talent GetTalent(int id)
    {
		Talent result;
        return talents.TryGetValue(id, out result) ? result : null;
	}

    public Dictionary<int, Talent> Talents
    {
        get { return talents; }
    }

    public Dictionary<int, List<int>> UnlockTalents
    {
        get { return unlockTalents; }
    }
	/// <summary>
	/// Unknown types fall back to the TextPool concept whose id equals PRIZE_ONE_MONTH.
	/// </summary>
	public string GetTalentName(int type)
	{
		string result;
        return talentNames.TryGetValue(type, out result) ? result : TextPool.GetConcept(PRIZE_ONE_MONTH);
	}
    public RefitEntry GetRefitEntry(int id)
    {
		RefitEntry result;
        return refitEntries.TryGetValue(id, out result) ? result : null;
	}

	public GemLottery GetGemLottery(int id)
	{
		GemLottery result;
        return gemLotteries.TryGetValue(id, out result) ? result : null;
	}

	/// <summary>
	/// Unknown ids fall back to the row whose id equals EQUIP_GROUP_WEAPON. That indexer throws if
	/// the row is missing.
	/// </summary>
	public LotteryPrice GetLotteryPrice(int id)
	{
		LotteryPrice result;
        return lotteryPrices.TryGetValue(id, out result) ? result : lotteryPrices[EQUIP_GROUP_WEAPON];
	}

	public LotteryExchange GetlotteryExchange(int id)
	{
		LotteryExchange result;
        return lotteryExchanges.TryGetValue(id, out result) ? result : null;
	}
	public Dictionary<int, LotteryExchange> LotteryExchanges
	{
		get
		{
			return lotteryExchanges;
		}
	}

	public Gift GetGift(int id)
	{
        Gift result;
        return gifts.TryGetValue(id, out result) ? result : null;
	}
	public LinkedList<Gift> GetGifts(int type)
	{
		LinkedList<Gift> gs;
		return sortGifts.TryGetValue(type, out gs) ? gs : null;
	}

	/// <summary>
	/// Number of distinct gift types, not the number of gifts.
	/// </summary>
	public int GiftTypeCount
	{
		get
		{
			return this.sortGifts.Count;
		}
	}

	/// <summary>
	/// Number of initial prop tabs. Valid GetInitProps arguments run from 0 up to this count minus
	/// one.
	/// </summary>
	public int InitialPropGroup
	{
		get
		{
			return initialProps.Count;
		}
	}
	public LinkedList<InitialProp> GetInitProps(int tab)
	{
		LinkedList<InitialProp> result;
		return initialProps.TryGetValue(tab, out result) ? result : null;
	}

    public InitialProp GetInitialProp(int id)
    {
        InitialProp result;
        return initialPropMap.TryGetValue(id, out result) ? result : null;
    }

	public Card GetCard(int id)
	{
		Card result;
        return cards.TryGetValue(id, out result) ? result : null;
	}

	public Liveness GetLiveness(int type)
	{
		Liveness result;
        return livenesses.TryGetValue(type, out result) ? result : null;
	}

	public LiveReward GetLiveReward(int level)
	{
		LiveReward result;
        return liveRewards.TryGetValue(level, out result) ? result : null;
	}

	/// <summary>
	/// A missing set price returns int.MaxValue rather than 0, so a check of price against a
	/// balance fails instead of making the set free.
	/// </summary>
	public int GetEquipGroupGem(int id)
	{
		EquipSetPrice result;
		return equipSetPrices.TryGetValue(id, out result) ? result.gem : int.MaxValue;
	}

	public RankUnlock GetRankUnlock(string name)
	{
		RankUnlock result;
		return rankUnlocks.TryGetValue(name, out result) ? result : null;
	}

	/// <summary>
	/// Collects every rank unlock whose level equals the given level exactly, in dictionary order.
	/// It gives an empty list when none match.
	/// </summary>
	public List<RankUnlock> Unlock(int level)
	{
		List<RankUnlock> units = new List<RankUnlock>();
		foreach (KeyValuePair<string, RankUnlock> kv in rankUnlocks)
		{
			if (level == kv.Value.level)
			{
				units.Add(kv.Value);
			}
		}
		return units;
	}

    public ActivityBoard GetActivityBoard(int id)
    {
        ActivityBoard board;
        return boards.TryGetValue(id, out board) ? board : null;
    }
    //规则混乱
    public List<ActivityBoard> Boards
    {
        // Builds a new list on each read, with at most one board per group. Within a group, the
        // first named board listed for the current platform wins. Otherwise the last named board
        // with an empty platform is used. Groups with neither are left out.
        get
        {
            var boardList = new List<ActivityBoard>();

            List<int> boardIds;
            // The current platform name must match the split names stored in platboards exactly.
            string pf = ThirdPartyDelegate.Instance.PlatForm;
            platboards.TryGetValue(pf, out boardIds);

            foreach (var kv in groupboards)
            {
                var ids = kv.Value;
                ActivityBoard board_pf = null;
                ActivityBoard board_any = null;
                foreach (var id in ids)
                {
                    var board = GetActivityBoard(id);
                    // Boards without a name are never shown, even if listed for the platform.
                    if (string.IsNullOrEmpty(board.name))
                    {
                        continue;
                    }

                    // A platform match ends the scan of this group immediately.
                    if (boardIds != null && boardIds.IndexOf(id) != -1)
                    {
                        board_pf = board;
                        break;
                    }
                    // Checks the untrimmed field, so a platform of only spaces is neither generic
                    // here nor listed in platboards.
                    if (string.IsNullOrEmpty(board.platform))
                    {
                        board_any = board;
                    }
                }
                if (board_pf != null)
                {
                    boardList.Add(board_pf);
                }
                else if (board_any != null)
                {
                    boardList.Add(board_any);
                }
            }

            return boardList;
        }
    }


    public PresentItem GetPresentItem(int id)
    {
        PresentItem pi;
        return presentItems.TryGetValue(id, out pi) ? pi : null;
    }

    /// <summary>
    /// Returns the first row after index 0 whose members exceeds capacity. With members [10, 20,
    /// 30], capacity 15 gives the 20 row, capacity 5 also gives it because row 0 is skipped, and
    /// capacity 30 gives null.
    /// </summary>
    public ClanExpansion GetExpansion(int capacity)
	{
		for (int i = 1; i < clanExpansions.Count; i++)
		{
			if (capacity < clanExpansions[i].members)
			{
				return clanExpansions[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Level is 1-based and clamped into the list. Level 0 gives the first rank, and a level past
	/// the end gives the last.
	/// </summary>
	public ClanRank GetClanRank(int level)
	{
		return clanRanks[Mathf.Clamp(level - 1, 0, clanRanks.Count - 1)];
	}

	/// <summary>
	/// Joins the task's icon name onto the daily task icon folder.
	/// </summary>
	public string GetTaskIconPath(DailyTask task)
	{
		return string.Format("UI/Images/Icon/DailyTask/{0}", task.tasksIcon);
	}


    /// <summary>
    /// Returns an empty string for an empty name. Otherwise it formats into the shared ColorBuilder
    /// and returns its text.
    /// </summary>
    public string ColorByClan(string name, int level)
    {
        if (string.IsNullOrEmpty(name))
        {
            return string.Empty;
        }
        return ColorByClan(ColorBuilder, name, level).ToString();
    }
    /// <summary>
    /// Same formatting as ColorByClan, but into a new builder the caller owns.
    /// </summary>
    public StringBuilder ColorByClan2(string name, int level)
    {
        var builder = new StringBuilder();
        return ColorByClan(builder, name, level);
    }

    /// <summary>
    /// Clears sb first. A level below 1, or a rank with no color, gives the bare name.
    /// </summary>
    private StringBuilder ColorByClan(StringBuilder sb,string name, int level)
    {
		sb.Remove(0, sb.Length);
        if (level < 1)
        {
            sb.Append(name);
            return sb;
        }
        var rank = GetClanRank(level);
        var color = rank.color;
        if (string.IsNullOrEmpty(color))
        {
            sb.Append(name);
            return sb;
        }
        // Wraps the name in an NGUI color tag. For example, color "ff0000" with name "Alpha" gives
        // "[ff0000]Alpha[-]".
        sb.Append("[").Append(color).Append("]");
        sb.Append(name).Append("[-]");

        return sb;
    }

    public SuitInfo GetSuitInfo(int id)
    {
        SuitInfo info;
        return suitInfos.TryGetValue(id, out info) ? info : null;
    }

    public SuitEffect GetSuitEffect(int id)
    {
		SuitEffect effect;
        return suitEffects.TryGetValue(id, out effect) ? effect : null; 
	}

	public Subjoin GetSubjoin(int id)
	{
		Subjoin sj;
		return subjoins.TryGetValue(id, out sj) ? sj : null;
	}

	/// <summary>
	/// null unless both the offset id and the actor id have an entry.
	/// </summary>
	public SubjoinOffset GetSubjoinOffset(int id, int actorid)
	{
		if (subjoinOffsets.ContainsKey(id) && subjoinOffsets[id].ContainsKey(actorid))
		{
			return subjoinOffsets[id][actorid];
		}
		return null;
	}

	/// <summary>
	/// Returns the live per-link-position map for the actor, or null.
	/// </summary>
	public Dictionary<int, List<FreeSubjoin>> GetFreeSubjoin(int id)
	{
		Dictionary<int, List<FreeSubjoin>> actorFreeSubjoins;
		return freeSubjoins.TryGetValue(id, out actorFreeSubjoins) ? actorFreeSubjoins : null;
	}

	/// <summary>
	/// Returns the live name list for the actor, newest row first, or null.
	/// </summary>
	public LinkedList<string> GetFreePart(int id)
	{
		LinkedList<string> freecandidates;
		return freeParts.TryGetValue(id, out freecandidates) ? freecandidates : null;
	}

    public BioProperty GetBioProperty(int id)
    {
        BioProperty result;
		return bioProperties.TryGetValue(id, out result) ? result : null;
    }

    public BioSkill GetBioSkill(int id)
    {
        BioSkill result;
		return bioSkills.TryGetValue(id, out result) ? result : null;
	}

	public DailyTask GetDailyTask(int id)
	{
		DailyTask result;
		return dailyTasks.TryGetValue(id, out result) ? result : null;
	}

	public GemGacha GetGacha(int id)
	{
		GemGacha result;
		return gemGachas.TryGetValue(id, out result) ? result : null;
	}
	/// <summary>
	/// A missing type gives a new empty list that is not stored, so callers can iterate without a
	/// null check.
	/// </summary>
	public LinkedList<GemGacha> GetTypeGachas(int id)
	{
		LinkedList<GemGacha> result;
		return typeGemGachas.TryGetValue(id, out result) ? result : new LinkedList<GemGacha>();
	}

    public Fusion GetFusion(int pieceid)
    {
        Fusion result;
        return fusions.TryGetValue(pieceid, out result) ? result : null;
    }

    #region pvewin8
    public Card GetItemCard(int itemid)
	{
		Card result;
		return item2card.TryGetValue(itemid, out result) ? result : null;
	}

	public GemLottery GetItemLottery(int itemid)
	{
		GemLottery result;
		return item2lottery.TryGetValue(itemid, out result) ? result : null;
	}

	public LotteryExchange GetItemExchange(int itemid)
	{
		LotteryExchange result;
		return item2exchange.TryGetValue(itemid, out result) ? result : null;
	}

	public Shop GetItemShop(int itemid)
	{
		Shop result;
		return item2shop.TryGetValue(itemid, out result) ? result : null;
	}

    public Shop GetItemShopEx(int itemid)
    {
		Shop result;
		return itemshops.TryGetValue(itemid, out result) ? result : null;
    }

	/// <summary>
	/// An item counts as timed if any card, gem lottery, lottery exchange or timed shop grants it.
	/// </summary>
	public bool IsTimeItem(int itemid)
	{
        return (item2card.ContainsKey(itemid) || item2lottery.ContainsKey(itemid) || item2exchange.ContainsKey(itemid) || item2shop.ContainsKey(itemid));
	}
	#endregion


    #region pveseek
    public SeekProp GetSeekProp(int id)
    {
        SeekProp result;
        if (this.seekProps.TryGetValue(id, out result))
        {
            return result;
        }
        return null;
    }
    public SeekMap GetSeekMap(int id)
    {
        SeekMap result;
        return seekMaps.TryGetValue(id, out result) ? result : null;
    }
    /// <summary>
    /// Type 0, 1 and 2 pick the map's first, second and third prop list, and any other type gives
    /// the first. A missing map gives a new empty list.
    /// </summary>
    public IList<int> GetSeekMap(int id, int type)
    {
        SeekMap result = GetSeekMap(id);
        if (result != null)
        {
            switch (type)
            {
                case 0: return result.seekPropList1;
                case 1: return result.seekPropList2;
                case 2: return result.seekPropList3;
                default: return result.seekPropList1;
            }
        }
        return new List<int>();
    }
    /// <summary>
    /// Unknown ids use the default seek prop's icon.
    /// </summary>
    public string GetSeekPropPath(int id)
    {
        SeekProp prop = GetSeekProp(id);
        if (prop == null)
        {
            prop = SeekPropDefault;
        }
        return string.Format(UI_SEEK_PATH, prop.icon);
    }
    public string GetSeekPropPath(SeekProp prop)
    {
        return string.Format(UI_SEEK_PATH, prop.icon);
    }
    public SeekWeaponGroup GetSeekWeapon(int id)
    {
        SeekWeaponGroup group;

        return SeekWeapons.TryGetValue(id, out group) ? group : null;
    }
    //index可能第三批寻宝下标是1？
    public SeekWeaponGroup GetSeekWeaponByIndex(int index)
    {
        // Bounds-checked, so an out-of-range index gives null instead of throwing.
        if (0 <= index && index < ListSeekWeapon.Count)
        {
            return ListSeekWeapon[index];
        }
        return null;
    }
    public int SeekWeaponGroupCount { get { return ListSeekWeapon.Count; } }
    /// <summary>
    /// Formats the group's texture name into the seek icon folder.
    /// </summary>
    public static string SeekWeaponGroupPath(SeekWeaponGroup group)
    {
        return string.Format(UI_SEEK_PATH, group.tex);
    }
    #endregion

    #region challenge
    public ChallengeMonster GetChallengeMonster(int id)
    {
        ChallengeMonster monster;
        return challengeMonsters.TryGetValue(id, out monster) ? monster : null;
    }

    public ChallengeMode GetChallengeMode(int id)
    {
        ChallengeMode mode;
        return challengeModes.TryGetValue(id, out mode) ? mode : null;
    }

    public ChallengeScore GetChallengeScore(int id)
    {
        ChallengeScore score;
        return challengeScores.TryGetValue(id, out score) ? score : null;
    }

	public MonsterSkill GetMonsterSkill(int id)
	{
		MonsterSkill result;
		return monsterSkills.TryGetValue(id, out result) ? result : null;
	}

    public SkillLaser GetSkillLaser(int id)
    {
        SkillLaser laser;
        return skillLasers.TryGetValue(id, out laser) ? laser : null;
    }
    public SkillRapid GetSkillRapid(int id)
    {
        SkillRapid rapid;
        return skillRapids.TryGetValue(id, out rapid) ? rapid : null;
    }
    public SkillBlast GetSkillBlast(int id)
    {
        SkillBlast result;
        return skillBlasts.TryGetValue(id, out result) ? result : null;
    }
    public SkillMissile GetSkillMissile(int id)
    {
        SkillMissile missile;
        return skillMissiles.TryGetValue(id, out missile) ? missile : null;
    }
    public SkillSpeedUp GetSkillSpeedUp(int id)
    {
        SkillSpeedUp speedup;
        return skillSpeedUps.TryGetValue(id, out speedup) ? speedup : null;
    }
    public SkillHatch GetSkillHatch(int id)
    {
        SkillHatch hatch;
        return skillHatches.TryGetValue(id, out hatch) ? hatch : null;
    }
    public SkillShoot GetSkillShoot(int id)
    {
        SkillShoot shoot;
        return skillShoots.TryGetValue(id, out shoot) ? shoot : null;
    }
	#endregion

    public LotteryReward GetLotteryReward(int id)
    {
        LotteryReward reward;
        return lotteryRewards.TryGetValue(id, out reward) ? reward : null;
    }

    public EndlessExchange GetEndlessExchange(int id)
    {
        EndlessExchange reward;
        return endlessExchanges.TryGetValue(id, out reward) ? reward : null;
    }
    #region 个人排行奖励
    /// <summary>
    /// Returns the first row whose rank is at or above the given rank, so rows must be in ascending
    /// rank. With ranks [1, 10, 100], rank 7 gives the 10 row and rank 500 gives null.
    /// </summary>
    public EndlessPersonalRank GetEndlessPersonalRank(int rank)
    {
        for (int i = 0; i < ListEndlessPersonalRanks.Count; i++)
        {
            EndlessPersonalRank reward = ListEndlessPersonalRanks[i];
            if (rank <= reward.rank)
            {
                return reward;
            }
        }
        return null;
    }
    #endregion
	/// <summary>
	/// Unknown rounds fall back to round 1. That indexer throws if round 1 is missing.
	/// </summary>
	public EndlessHero GetEndlessHero(int round)
	{
		EndlessHero reward;
		return endlessHeroes.TryGetValue(round, out reward) ? reward : endlessHeroes[1];
	}
	/// <summary>
	/// Unknown server ids give an empty string.
	/// </summary>
	public string GetServerName(int id)
	{
		ServerName name;
		return this.servers.TryGetValue(id, out name) ? name.name : string.Empty;
	}

    public LineName GetLineName(int line)
    {
        LineName reward;
        return lineNames.TryGetValue(line, out reward) ? reward : null;
    }


	/// <summary>
	/// Indexed by GetPVEGrade, so a mode may have at most four grade scores for the index to stay
	/// in range.
	/// </summary>
	public static readonly string[] GradeIcons = new string[]{"Icon_RankC","Icon_RankB","Icon_RankA","Icon_RankS","Icon_RankSS"};
	/// <summary>
	/// An unknown mode gets the lowest grade icon.
	/// </summary>
	public string GetPVEGradeIcon(int modeid,int score)
    {
        ChallengeMode mode = GetChallengeMode(modeid);
        if (mode == null)
        {
            return GradeIcons[0];
        }
        return GradeIcons[GetPVEGrade(mode,score)];
    }

    public string GetPVEGradeIcon(ChallengeMode mode, int score)
    {
        return GradeIcons[GetPVEGrade(mode,score)];
    }

    /// <summary>
    /// Returns one more than the index of the highest grade score reached, or 0 below all of them.
    /// With gradeScore [100, 200, 300, 400], a score of 250 gives 2.
    /// </summary>
    public int GetPVEGrade(ChallengeMode mode,int score)
    {
        for (int i = mode.gradeScore.Count - 1; i >= 0; i--)
        {
            if (mode.gradeScore[i] <= score)
            {
                return i+1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Maps a score to a 0-to-1 bar fill by linear interpolation between percentages in gradeProg,
    /// which needs one more entry than gradeScore. With gradeScore [100, 200], gradeProg [0, 40,
    /// 70] and maxScore 300, the scores 50, 150 and 250 give 0.2, 0.55 and 0.85. Scores at or above
    /// maxScore give 1.
    /// </summary>
    public float GetPVEProg(ChallengeMode mode, int score)
    {
        if (score >= mode.maxScore)
        {
            return 1;
        }
        for (int i = mode.gradeScore.Count - 1; i >= 0; i--)
        {
            if (mode.gradeScore[i] <= score)
            {
                if (i == mode.gradeScore.Count - 1)
                {
                    // In the last bracket it interpolates from the last gradeProg toward 100
                    // percent at maxScore. For example, 250 gives 0.7 + 0.3 * 50 / 100 = 0.85.
                    return mode.gradeProg[i + 1] * 0.01f + 0.01f * (100 - mode.gradeProg[i + 1]) * (score - mode.gradeScore[i]) / (mode.maxScore - mode.gradeScore[i]);
                }
                // Between two grade scores it interpolates between the matching gradeProg entries.
                // For example, 150 gives 0.4 + 0.3 * 50 / 100 = 0.55.
                return mode.gradeProg[i + 1] * 0.01f + 0.01f * (mode.gradeProg[i + 2] - mode.gradeProg[i + 1]) * (score - mode.gradeScore[i]) / (mode.gradeScore[i + 1] - mode.gradeScore[i]);
            }
        }
        // Below the first grade score it interpolates from gradeProg[0] at score 0. For example,
        // 50 gives 0 + 0.4 * 50 / 100 = 0.2.
        return mode.gradeProg[0] * 0.01f + 0.01f * (mode.gradeProg[1] - mode.gradeProg[0]) * score / mode.gradeScore[0];
    }

    public QuickGame GetQuickGame(int id)
    {
        QuickGame result;
        return quickGames.TryGetValue(id, out result) ? result : null;
    }
    public FilterMode GetFilterMode(int id)
    {
        FilterMode result;
        return filterModes.TryGetValue(id, out result) ? result : null;
    }
    public Billboard GetBillboard(int id)
    {
        Billboard result;
        return billboards.TryGetValue(id, out result) ? result : null;
    }

    #region 寻宝及其他，照片集
    public ChampionCup GetChampionCup(int id)
    {
        ChampionCup result;
        return championCups.TryGetValue(id, out result) ? result : null;
    }
    public CCReward GetChampionCupReward(int id)
    {
        CCReward result;
        return championCupRewards.TryGetValue(id, out result) ? result : null;
    }
    public string GetChampionCupBG(ChampionCup cup)
    {
		return string.Format("UI/Images/Icon/ChampionCup/{0}", cup.bg);
    }
    /// <summary>
    /// Cups resolved for a schedule id, or null when the schedule is unknown.
    /// </summary>
    public IList<ChampionCup> GetChampionCups(int id)
    {
        List<ChampionCup> cups;
        return CCShedules.TryGetValue(id, out cups) ? cups : null;
    }
    /// <summary>
    /// A missing chat gives a new empty CCChat instead of null.
    /// </summary>
    public CCChat GetCCChat(int id)
    {
        CCChat result;
        return ccChats.TryGetValue(id, out result) ? result : new CCChat();
    }
    #endregion
    public string GetTierPath(Tier tire)
    {
        return string.Format("{0}/{1}", UI_TIER_PATH, tire.icon);
    }
    public string GetTierPath(string name)
    {
        return string.Format("{0}/{1}", UI_TIER_PATH, name);
    }

    private const string UI_ITEM_PATH = "UI/Images/Icon/Item";
    private const string UI_ITEM_STRETCH_PATH = "GunSketch";
    private const string UI_PROM_INIT_PATH = "UI/Images/Icon/Promote/{0}";
    private const string UI_PROM_COMP_PATH = "UI/Images/Icon/Promote/{0}_Complete";
    private const string UI_SEEK_PATH = "UI/Images/Icon/Seek/{0}";
    private const string UI_TIER_PATH = "UI/Images/Icon/Tier";

    public string GetIconPath(Item item)
    {
        return string.Format("{0}/{1}", UI_ITEM_PATH, item.spriteName);
    }

    public string GetVipPath(VIP vip)
    {
        return string.Format("UI/Images/VIPBG/{0}", vip.bg);
    }
    public string GetVipPath(int vip)
    {
        return string.Format("UI/Images/VIPBG/BG_Vip{0}", vip);
    }

    public string GetIconStretchPath(Item item)
    {
        return string.Format("{0}/{1}", UI_ITEM_STRETCH_PATH, item.sketchSprite);
    }

    /// <summary>
    /// finish picks the first template and false picks the "_Complete" one, each with name filled
    /// in.
    /// </summary>
    public string GetPartPath(string name, bool finish)
    {
        return string.Format(finish ? UI_PROM_INIT_PATH : UI_PROM_COMP_PATH, name);
    }

    /// <summary>
    /// Shows only the first positive amount in the order gold, honor, gem, exp, points, labeled
    /// with its concept name. For example, gold 0 and gem 5 give the blue gem sprite and concept 3
    /// followed by "x5". If nothing is positive, both widgets are left unchanged.
    /// </summary>
    public static void SetIconConceptPrice(UISprite icon, UILabel price, int gem, int honor, int gold, int exp=0, int point=0)
    {
        if (gold > 0)
        {
            icon.spriteName = "Icon_gold";
			price.text = String.Format("{0} x{1}", TextPool.GetConcept(1), gold);
        }
        else if (honor > 0)
        {
            icon.spriteName = "Icon_whitegem";
			price.text = String.Format("{0} x{1}", TextPool.GetConcept(2), honor);
        }
        else if (gem > 0)
        {
            icon.spriteName = "Icon_Bluegem";
			price.text = String.Format("{0} x{1}", TextPool.GetConcept(3), gem);
        }
        else if (exp > 0)
        {
            icon.spriteName = "Icon_exp";
            price.text = String.Format("{0} x{1}", TextPool.GetConcept(4), exp);
        }
        else if (point > 0)
        {
            icon.spriteName = "Icon_ResearchPoints";
            price.text = String.Format("{0} x{1}", TextPool.GetConcept(105), point);
        }
    }

    /// <summary>
    /// Same idea as SetIconConceptPrice, but it checks gem before honor and gold, writes only the
    /// number, and allows a null label.
    /// </summary>
    public static void SetIconPrice(UISprite icon, UILabel price, int gem, int honor, int gold, int exp = 0, int point = 0)
    {
        if (gem > 0)
        {
            icon.spriteName = "Icon_Bluegem";
            if(price!=null)
                price.text = gem.ToString(CultureInfo.InvariantCulture);
        }
        else if (honor > 0)
        {
            icon.spriteName = "Icon_whitegem";
            if(price!=null)
                price.text = honor.ToString(CultureInfo.InvariantCulture);
        }
        else if (gold > 0)
        {
            icon.spriteName = "Icon_gold";
    		if(price!=null)
    			price.text = gold.ToString(CultureInfo.InvariantCulture);
        }
        else if (exp > 0)
        {
            icon.spriteName = "Icon_exp";
    		if(price!=null)
    			price.text = exp.ToString(CultureInfo.InvariantCulture);
        }
        else if (point > 0)
        {
            icon.spriteName = "Icon_ResearchPoints";
    		if(price!=null)
    			price.text = point.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Like SetIconPrice, but it also writes the currency's concept name when name is not null.
    /// </summary>
    public static void SetIconNamePrice(UISprite icon, UILabel name, UILabel price, int gem, int honor, int gold, int exp = 0, int point = 0)
    {
        if (gem > 0)
        {
            icon.spriteName = "Icon_Bluegem";
			if(name!=null)
				name.text = TextPool.GetConcept(3);
			if(price!=null)
				price.text = gem.ToString(CultureInfo.InvariantCulture);
        }
        else if (honor > 0)
        {
            icon.spriteName = "Icon_whitegem";
			if(name!=null)
				name.text = TextPool.GetConcept(2);
			if(price!=null)
				price.text = honor.ToString(CultureInfo.InvariantCulture);
        }
        else if (gold > 0)
        {
            icon.spriteName = "Icon_gold";
			if(name!=null)
				name.text = TextPool.GetConcept(1);
			if(price!=null)
				price.text = gold.ToString(CultureInfo.InvariantCulture);
        }
        else if (exp > 0)
        {
            icon.spriteName = "Icon_exp";
			if(name!=null)
				name.text = TextPool.GetConcept(4);
			if(price!=null)
				price.text = exp.ToString(CultureInfo.InvariantCulture);
        }
        else if (point > 0)
        {
            icon.spriteName = "Icon_ResearchPoints";
			if(name!=null)
				name.text = TextPool.GetConcept(105);
			if(price!=null)
				price.text = point.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Returns the first positive amount in the order gem, honor, gold, or 0. For example, gem 0,
    /// honor 0 and gold 300 give 300.
    /// </summary>
    public static int GetPrice(int gem, int honor, int gold)
    {
        if (gem > 0)
        {
            return gem;
        }
        else if (honor > 0)
        {
            return honor;
        }
        else if (gold > 0)
        {
            return gold;
        }

        return 0;
    }

    /// <summary>
    /// Shows the first positive amount in the order gem, honor, gold, exp, points as "x" plus the
    /// value. The sprite and label keep old values if every amount is 0 or less.
    /// </summary>
    public static void SetIconAmounts(UISprite icon, UILabel amount, int gem, int honor, int gold, int exp, int points)
    {
        if (gem > 0)
        {
            icon.spriteName = "Icon_Bluegem";
            amount.text = String.Format("x{0}", gem);
        }
        else if (honor > 0)
        {
            icon.spriteName = "Icon_whitegem";
			amount.text = String.Format("x{0}", honor);
        }
        else if (gold > 0)
        {
            icon.spriteName = "Icon_gold";
			amount.text = String.Format("x{0}", gold);
        }
        else if (exp > 0)
        {
            icon.spriteName = "Icon_exp";
			amount.text = String.Format("x{0}", exp);
        }
        else if (points > 0)
        {
            icon.spriteName = "Icon_ResearchPoints";
			amount.text = String.Format("x{0}", points);
        }
    }

    /// <summary>
    /// Hides every icon and blanks every label, then fills one slot per positive amount in order.
    /// For example, gem 10 and gold 5 fill slot 0 with "x10" and slot 1 with "x5". There must be at
    /// least as many icons and labels as positive amounts.
    /// </summary>
    public static void SetIconAmounts(UISprite[] icons, UILabel[] amounts, int gem, int honor, int gold, int exp, int points)
	{
		for (int i = 0; i < icons.Length; i++)
		{
			icons[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < amounts.Length; i++)
		{
			amounts[i].text = String.Empty;
		}
		int ic = 0;
        if (gem > 0)
        {
			icons[ic].gameObject.SetActive(true);
            icons[ic].spriteName = "Icon_Bluegem";
            amounts[ic].text = String.Format("x{0}", gem);
			ic++;
        }
        
        if (honor > 0)
        {
			icons[ic].gameObject.SetActive(true);
            icons[ic].spriteName = "Icon_whitegem";
            amounts[ic].text = String.Format("x{0}", honor);
			ic++;
        }

        if (gold > 0)
        {
			icons[ic].gameObject.SetActive(true);
            icons[ic].spriteName = "Icon_gold";
			amounts[ic].text = String.Format("x{0}", gold);
			ic++;
        }
        if (exp > 0)
        {
			icons[ic].gameObject.SetActive(true);
            icons[ic].spriteName = "Icon_exp";
			amounts[ic].text = String.Format("x{0}", exp);
			ic++;
        }
        if (points > 0)
        {
			icons[ic].gameObject.SetActive(true);
            icons[ic].spriteName = "Icon_ResearchPoints";
			amounts[ic].text = String.Format("x{0}", points);
			ic++;
        }
		
    }
    /// <summary>
    /// Passes the shop's bloodGem as the honor amount, so the order is gem, bloodGem, gold.
    /// </summary>
    public static int GetPrice(Shop shop)
    {
        return GetPrice(shop.gem, shop.bloodGem, shop.gold);
    }

	/// <summary>
	/// An unknown gift id blanks the name and description and returns false. The icon is left as it
	/// was.
	/// </summary>
	public static bool SetGiftDetail(UISprite icon, UILabel name, UILabel desc, int giftid)
	{
		Gift gift = instance.GetGift(giftid);
		if (gift != null)
		{
			return SetGiftDetail(gift, icon, name, desc);
		}
		name.text = String.Empty;
		desc.text = String.Empty;
		return false;
	}
    

    /// <summary>
    /// Gifts without a chip blank both labels and return false. Otherwise it fills name and icon
    /// from the chip and formats chipdesc with the first positive bonus field, and returns true
    /// even if no bonus is positive.
    /// </summary>
    public static bool SetGiftDetail(Gift gift, UISprite icon, UILabel name, UILabel desc)
    {
		if (gift.chipid < 1)
        {
			name.text = desc.text = String.Empty;
			return false;
        }
        name.text = gift.chipname;
        icon.spriteName = gift.chipicon;
        if (gift.addHp > 0)
        {
            desc.text = String.Format(gift.chipdesc, gift.addHp);
        }
        else if (gift.addTime > 0)
        {
            // addTime is multiplied by 20 before formatting. For example, addTime 3 fills the text
            // with 60.
            desc.text = String.Format(gift.chipdesc, gift.addTime * 20);
        }
        else if (gift.addDmg > 0)
        {
            desc.text = String.Format(gift.chipdesc, gift.addDmg);
        }
        else if (gift.lifeDrain > 0)
        {
            desc.text = String.Format(gift.chipdesc, gift.lifeDrain);
        }
        else if (gift.pistolrange > 0)
        {
            desc.text = String.Format(gift.chipdesc, gift.pistolrange);
        }
        else if (gift.meleerange > 0)
        {
            desc.text = String.Format(gift.chipdesc, gift.meleerange);
        }
        else if (gift.addPveHp > 0)
        {
            desc.text = String.Format(gift.chipdesc, gift.addPveHp);
        }
        else if (gift.addPveDamage > 0)
        {
            desc.text = String.Format(gift.chipdesc, gift.addPveDamage);
        }
        else if (gift.addVicePenetratation > 0)
        {
            desc.text = String.Format(gift.chipdesc, gift.addVicePenetratation);
        }
        else if (gift.subMachineRange > 0)
        {
            desc.text = String.Format(gift.chipdesc, gift.subMachineRange);
        }
        return true;
    }

    /// <summary>
    /// Counts above 1 give the name with "x" and the count. Otherwise it falls through to ItemName
    /// with days set to true.
    /// </summary>
    public static string ItemNameCount(Item item, int count)
    {
        if (count > 1)
        {
            return string.Format("{0}x{1}", item.name, count);
        }
        return ItemName(item, true);        
    }
    /// <summary>
    /// Timed items pass the name and a time text to TextPool entry 435. With days the time is
    /// formatted from maxTime, and otherwise it is concept 31.
    /// </summary>
    public static string ItemName(Item item, bool days = false)
    {
		if (item.maxTime > 0)
		{
			string time = days ? ActivityManager.FormatRemaineTime(item.maxTime) : TextPool.GetConcept(31);
			return TextPool.Get(435, item.name, time);
		}
        return item.name;
    }

	/// <summary>
	/// A positive secs shows the remaining time. Otherwise tag adds concept 103 through the same
	/// TextPool entry, and without tag the bare name is returned.
	/// </summary>
	public static string ItemName(Item item, int secs, bool tag = false)
	{
		if (secs > 0)
		{
			string time = ActivityManager.FormatRemaineTime(secs);
			return TextPool.Get(435, item.name, time);
		}
		return tag ? TextPool.Get(435, item.name, TextPool.GetConcept(103)) : item.name;
	}

	/// <summary>
	/// Same rule as ItemName(Item, bool), applied to a role's time.
	/// </summary>
	public static string RoleName(Role role, bool days = false)
	{
		if (role.time > 0)
		{
			string time = days ? ActivityManager.FormatRemaineTime(role.time) : TextPool.GetConcept(31);
			return TextPool.Get(435, role.name, time);
		}
		return role.name;
	}

	/// <summary>
	/// Same rule as ItemName(Item, int, bool), applied to a role.
	/// </summary>
	public static string RoleName(Role role, int secs, bool tag = false)
	{
		if (secs > 0)
		{
			string time = ActivityManager.FormatRemaineTime(secs);
			return TextPool.Get(435, role.name, time);
		}
		return tag ? TextPool.Get(435, role.name, TextPool.GetConcept(103)) : role.name;
	}

    /// <summary>
    /// Checks gold, then bloodGem, then gem, and rounds rate times the price up. For example, gold
    /// 99 at rate 0.8 gives 79.2, shown as 80 followed by concept 1. If no price is set it returns
    /// an empty string.
    /// </summary>
    public static string Currency(Shop shop, float rate = 1)
    {
        if (shop.gold > 0)
        {
            return string.Format("{0}{1}", Mathf.CeilToInt(rate * shop.gold), TextPool.GetConcept(1));
        }
        if (shop.bloodGem > 0)
        {
            return string.Format("{0}{1}", Mathf.CeilToInt(rate * shop.bloodGem), TextPool.GetConcept(2));
        }
        if (shop.gem > 0)
        {
            return string.Format("{0}{1}", Mathf.CeilToInt(rate * shop.gem), TextPool.GetConcept(3));
        }
        return string.Empty;
    }
    /// <summary>
    /// Fills TextPool entry 590 with the name, the shop price, the given price and their
    /// difference, all in the first currency found in the order gold, bloodGem, gem. For example,
    /// gold 100 and price 30 give a difference of 70.
    /// </summary>
    public static string CurrencyRenew(string name, Shop shop, int price)
    {
        if (shop.gold > 0)
        {
            return TextPool.Get(590, name, Currency(shop.gold, 1), Currency(price, 1), Currency(shop.gold - price, 1));
        }
        if (shop.bloodGem > 0)
        {
            return TextPool.Get(590, name, Currency(shop.bloodGem, 2), Currency(price, 2), Currency(shop.bloodGem - price, 2));
        }
        if (shop.gem > 0)
        {
            return TextPool.Get(590, name, Currency(shop.gem, 3), Currency(price, 3), Currency(shop.gem - price, 3));
        }
        return name;
    }
    /// <summary>
    /// Amount followed by the TextPool concept for unit. Units 1, 2 and 3 are used here for gold,
    /// bloodGem and gem.
    /// </summary>
    private static string Currency(int sum, int unit)
    {
        return string.Format("{0}{1}", sum, TextPool.GetConcept(unit));
    }

    /// <summary>
    /// Checks gem first, then bloodGem, then gold, rounding rate times the price up. Nothing
    /// changes when the shop has no positive price.
    /// </summary>
    public static void SetIconPrice(UISprite icon, UILabel price, Shop shop, float rate = 1)
    {
        if (shop.gem > 0)
        {
            icon.spriteName = "Icon_Bluegem";
            price.text = Mathf.CeilToInt(rate * shop.gem).ToString(CultureInfo.InvariantCulture);
        }
        else if (shop.bloodGem > 0)
        {
            icon.spriteName = "Icon_whitegem";
            price.text = Mathf.CeilToInt(rate * shop.bloodGem).ToString(CultureInfo.InvariantCulture);
        }
        else if (shop.gold > 0)
        {
            icon.spriteName = "Icon_gold";
            price.text = Mathf.CeilToInt(rate * shop.gold).ToString(CultureInfo.InvariantCulture);
        }
    }    
	/// <summary>
	/// Multiplies the first positive price by times without rounding. For example, gem 20 with
	/// times 10 shows 200.
	/// </summary>
	public static void SetIconPrice(UISprite icon, UILabel value, Price price, int times = 1)
	{
		if (price.gem > 0)
		{
			icon.spriteName = "Icon_Bluegem";
			value.text = (times * price.gem).ToString(CultureInfo.InvariantCulture);
		}
		else if (price.bloodGem > 0)
		{
			icon.spriteName = "Icon_whitegem";
			value.text = (times * price.bloodGem).ToString(CultureInfo.InvariantCulture);
		}
		else if (price.gold > 0)
		{
			icon.spriteName = "Icon_gold";
			value.text = (times * price.gold).ToString(CultureInfo.InvariantCulture);
		}
	}

    /// <summary>
    /// Gender 1 is female. Every other value, including 0, is male.
    /// </summary>
    public static string IconGender(int gender)
    {
        return gender == 1 ? "Icon_Female" : "Icon_Male";
    }
    /// <summary>
    /// Prefers a shop with a gem price, checking old before now, then one with a bloodGem price,
    /// and otherwise keeps old. For example, gold-only old against now with gem 50 returns now.
    /// </summary>
    public static Shop Compare(Shop old, Shop now)
	{
        if (0 < old.gem)
        {
            return old;
        }
        if (0 < now.gem)
        {
            return now;
        }

        if (0 < old.bloodGem)
        {
            return old;
        }
        if (0 < now.bloodGem)
        {
            return now;
        }
        return old;
	}

    public static string GetGiftPath(string name)
    {
        return string.Format("UI/Images/Icon/PackIcon/{0}", name);
    }
    public static string GetPropPath(string name)
    {
        return string.Format("UI/Images/Icon/Prop/{0}", name);
    }
    public static string GetInitialPropPath(string name)
    {
        return string.Format("UI/Images/Icon/PvEBuff/{0}", name);
    }

    public static string GetPVECardPath(string name)
    {
        return string.Format("UI/Images/Icon/Cards/{0}", name);
    }

    public static string GetPVEMedalPath(string name)
    {
        return string.Format("UI/Images/Icon/Medal/{0}", name);
    }

    /// <summary>
    /// Returns the cached field if set, else looks up the price row with the id shown. The lookup
    /// result is not stored, so it repeats on each read.
    /// </summary>
    public Price GachaPriceCommon
    {
        get { return priceCommon_1 ?? this.getPrice(14); }
    }
    public Price GachaPriceAdvance
    {
        get { return priceAdvance_1 ?? this.getPrice(15); }
    }
    public Price GachaPriceCommon10
    {
        get { return priceCommon_10 ?? this.getPrice(16); }
    }
    public Price GachaPriceAdvance10
    {
        get { return priceAdvance_10 ?? this.getPrice(17); }
    }
    public Price GachaPriceBig1
    {
        get { return priceBig_1 ?? this.getPrice(18); }
    }
    public Price GachaPriceBig10
    {
        get { return priceBig_10 ?? this.getPrice(19); }
    }
    private Price priceCommon_1, priceAdvance_1;
    private Price priceCommon_10, priceAdvance_10;
    private Price priceBig_1, priceBig_10;

    /// <summary>
    /// count 1 picks the single-draw row for the tier, and any other count picks the next id.
    /// Unknown types use row 1. A missing row throws.
    /// </summary>
    public GachaRP GetGachaRP(GachaType type, int count)
    {
        switch (type)
        {
            case GachaType.Low: return count==1?gachaRPs[1]:gachaRPs[2];
            case GachaType.Mid: return count==1?gachaRPs[3]:gachaRPs[4];
            case GachaType.High: return count==1?gachaRPs[5]:gachaRPs[6];
            default: return gachaRPs[1];
        }
    }

    /// <summary>
    /// Looks up price row EQUIP_GROUP_ARMOR * 10, which is 20, and caches it. A null result is not
    /// cached, so the lookup repeats.
    /// </summary>
    public Price PVEPriceLottery
    {
        get { return pve_priceLottery ?? (pve_priceLottery = this.getPrice(EQUIP_GROUP_ARMOR * 10)); }
    }
    /// <summary>
    /// Same as PVEPriceLottery for row 21.
    /// </summary>
    public Price PVEPriceAward
    {
        get { return pve_priceAward ?? (pve_priceAward = this.getPrice(EQUIP_GROUP_ARMOR * 10 + 1)); }
    }
    private Price pve_priceLottery, pve_priceAward;

    /// <summary>
    /// Finds the part of the same kind one level higher through partKindMap and returns its id. It
    /// returns 0 when there is no higher level, for example kind 3 at level 2 with no entry at 303.
    /// </summary>
    public int GetCombinedPartId(Componet partCfg)
    {
        if (partKindMap.TryGetValue(partCfg.kind*100 + partCfg.level + 1, out partCfg))
        {
            return partCfg.id;
        }
        return 0;
    }

    /// <summary>
    /// Resolves the part by id first. Unknown ids give 0.
    /// </summary>
    public int GetCombinedPartId(int partId)
    {
        Componet partCfg;
        if (partMap.TryGetValue(partId, out partCfg))
        {
            return GetCombinedPartId(partCfg);
        }
        return 0;
    }

    /// <summary>
    /// Item name and level label for a part, with "?" for either when its row is missing. The level
    /// label is PartItem.LEVEL_NAMES indexed by the part's level.
    /// </summary>
    public void GetPartNameLevel(int partId, out string name, out string level)
    {
		Item itemCfg;
		itemMap.TryGetValue(partId, out itemCfg);
		name = itemCfg != null ? itemCfg.name : "?";
		Componet partCfg;
		partMap.TryGetValue(partId, out partCfg);
        level = partCfg == null ? "?" : PartItem.LEVEL_NAMES[partCfg.level];
    }
}
