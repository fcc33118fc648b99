/*
 * Maps integer message ids to factory objects and returns protocol objects built by those
 * factories. Init fills one shared static dictionary with several hundred id-to-factory pairs on
 * its first call. It returns at once on later calls, because the dictionary is then non-empty.
 * getCodec looks an id up in that same dictionary and returns whatever the matching factory's
 * Create produces, or null when the id has no entry. Init therefore has to run before getCodec can
 * return anything but null, and since nothing here removes entries, the table stays filled once
 * built.
 */
using System.Collections.Generic;
using xio;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    /// <summary>
    /// The class is static and not partial, so it has no instances and every member that touches
    /// the table appears in this declaration: getCodec only reads it and Init only adds to it. All
    /// callers share the one dictionary, so an entry added to Init is visible to every getCodec
    /// caller in the process once Init has run.
    /// </summary>
    public static class CodecManager
    {
        /// <summary>
        /// The key is the id that getCodec is asked for; the value is the factory object Init
        /// registers under it. readonly only stops the field from being pointed at another
        /// dictionary, so the contents can still change, and inside this class they change only
        /// through the Add calls in Init. A dictionary holds each key once, so an id resolves to
        /// exactly one factory.
        /// </summary>
        private static readonly Dictionary<int, IFactory> protocols = new Dictionary<int, IFactory>();

        /// <summary>
        /// The position of an entry in Init has no effect on lookup, since the dictionary finds
        /// keys by hash. Example after Init: getCodec(720899) finds the generial.CsPing factory and
        /// returns what its Create gives. getCodec(0) misses, because 0 is not among the registered
        /// ids, and returns null. Before Init has run, every id misses. The Create result must
        /// convert to Protocol for this method to compile.
        /// </summary>
        public static Protocol getCodec(int id)
        {
            // Filled by TryGetValue; on a miss it is set to null and then left unused, so it is
            // only read on the success path.
            IFactory fac;
            // Carries null out of the miss path; nothing assigns it later, so every non-null
            // result comes from the factory call below.
            Protocol p = null;
            // TryGetValue checks and fetches in one probe, so an unknown id falls through quietly
            // instead of raising KeyNotFoundException the way the indexer would. Create runs on
            // each successful lookup, so asking for the same id twice calls the factory twice;
            // whether the two results are the same object is up to Create, not this method.
            if (protocols.TryGetValue(id, out fac))
                return fac.Create();

            // Null covers both an unregistered id and a call made before Init. The caller cannot
            // tell these apart and has to check for null before using the result.
            return p;
        }

        /// <summary>
        /// Registers each known id against a newly created factory object; the first call fills the
        /// table and later calls do nothing. The factories are types named Factory nested in the
        /// message classes. Because the dictionary's value type is IFactory, each of them must
        /// convert to IFactory for these Add calls to compile. A new message needs one more Add
        /// line here, with an id not used anywhere else in the method.
        /// </summary>
        public static void Init()
        {
            // Makes repeat calls harmless: without this check, a second call would reach the first
            // Add with key 1310769 already present, and Dictionary.Add would throw
            // ArgumentException. The test is on Count rather than a separate flag, so a first call
            // that stops partway, for instance because a factory constructor throws, leaves the
            // earlier entries in place. Every later call then returns here, so the ids after the
            // failing line stay unregistered for the life of the class.
            if (protocols.Count > 0)
                return;

            // Add, unlike assigning through the indexer, refuses a key that is already present and
            // throws ArgumentException. Reusing an id for a new message therefore makes Init fail
            // at that line instead of replacing the earlier factory. Entries are in no id order,
            // so checking whether an id is free means searching the whole method.
            protocols.Add(1310769, new society.ScEndlessRoleRank.Factory());
          // Each factory object is built once here and then held by the static dictionary, so the
          // same instance serves every getCodec call for its id while the class stays loaded. The
          // namespace prefix, equip here, decides which class is meant, and it matters because
          // several short class names below exist in more than one namespace.
          protocols.Add(786442, new equip.CsRepairEquipGroup.Factory());
          // Types without a namespace prefix, such as this one, resolve to classes in
          // com.syvanex.gclient itself or to those brought in by the using directives at the top
          // of the file. Moving one of them to another namespace changes which class this line
          // refers to.
          protocols.Add(1441953, new CsFall.Factory());
          // In this table the shop entries use ids from 1048577 (shop.CsBuy) to 1048660
          // (shop.ScRewardGoldSum), and no entry from another namespace has an id between those
          // bounds.
          protocols.Add(1048597, new shop.ScWeekCardSync.Factory());
          protocols.Add(1048586, new shop.ScGemLottery.Factory());
          // The login entries form an unbroken run: every id from 1179649 (login.CsLogin) to
          // 1179659 (login.CsClientCheckRes) is used, eleven ids for eleven classes, so no value
          // inside that run is free for another class.
          protocols.Add(1179658, new login.ScClientCheck.Factory());
          // Fight entries span ids 1245185 (fight.CsCreateRoom) to 1245310
          // (fight.CsQuickJoinCrossRoom), scattered through the method rather than grouped, and no
          // other namespace uses an id in that span.
          protocols.Add(1245238, new fight.CsVipLottery.Factory());
          // User entries span ids 1114113 (user.ScInitUser) to 1114166 (user.ScHeadIconAdd). Three
          // related classes sit close together in it: user.ScInitUser at 1114113, user.CsInitUser
          // at 1114115 and user.ScInitUserRet at 1114116, each under its own key.
          protocols.Add(1114131, new user.CsGetDailyReward.Factory());
          protocols.Add(1048644, new shop.ScBuyVIPGift.Factory());
          // Society entries take ids from 1310721 (society.CsCreate) to 1310847
          // (society.ScKnockoutResult), and no entry from another namespace falls inside that
          // span.
          protocols.Add(1310807, new society.ScLeagueLeave.Factory());
          protocols.Add(1048603, new shop.ScQueryOrderRes.Factory());
          protocols.Add(1245211, new fight.CsChangeRoomInfo.Factory());
          // Equip entries use ids from 786433 (equip.ScEquipGroup) to 786510
          // (equip.ScQuickCombinePart). The nearest registered ids outside that span belong to
          // generial below it and chat above it.
          protocols.Add(786462, new equip.ScResearchTimes.Factory());
          protocols.Add(1245232, new fight.ScRankDismiss.Factory());
          protocols.Add(1048636, new shop.ScReceivePresent.Factory());
          // Chat entries use ids from 851969 (chat.ChatMessage) to 852006
          // (chat.ScChatMessageInChampionCup). Short names in this namespace differ only by
          // suffix, such as ChatMessage, ChatMessageInSociety, ChatMessageInLeague and
          // ChatMessageInTeam. Each is a separate class with its own id, so the full name has to
          // be copied exactly when an entry is edited.
          protocols.Add(851997, new chat.ChatMessageInSociety.Factory());
          // Only five item entries exist, on ids 983041 to 983045, with each value used once:
          // ScPackageSync, ScPackageRemove, ScAcountSync, CsUseItem and ScUseItemRet, in that id
          // order.
          protocols.Add(983045, new item.ScUseItemRet.Factory());
          protocols.Add(786489, new equip.CsSellParts.Factory());
          protocols.Add(1441945, new CsFillBulletStop.Factory());
          protocols.Add(1310722, new society.ScCreateRet.Factory());
          protocols.Add(1245298, new fight.ScChampionCupReward.Factory());
          // Entries written without a namespace prefix, like this one, all use ids between 1441893
          // (CsLogin) and 1442030 (ScSyncTime), and no prefixed entry has an id in that span.
          protocols.Add(1441943, new ScMyDiamond.Factory());
          // CsAdmire at 1442018 and ScAdmire at 1442019, added further down, sit on consecutive
          // ids, as do many Cs and Sc pairs in the table. getCodec never relies on that adjacency,
          // since each id is matched on its own.
          protocols.Add(1442018, new CsAdmire.Factory());
          protocols.Add(1441994, new ScNuclearExplore.Factory());
          protocols.Add(786496, new equip.CsAddPart.Factory());
          protocols.Add(1310742, new society.ScSocietyList.Factory());
          protocols.Add(1441972, new ScMonsterTarget.Factory());
          protocols.Add(786503, new equip.ScCombinePart.Factory());
          protocols.Add(1441985, new ScTelesport.Factory());
          protocols.Add(1310788, new society.ScGetSelfEndlessFactionPage.Factory());
          // Chart entries fill every id from 2752513 (chart.CsGetChart) to 2752533
          // (chart.ScFriendRoleRaceChart), twenty-one ids for twenty-one classes, so no value in
          // that run is free.
          protocols.Add(2752528, new chart.ScRolePointChart.Factory());
          protocols.Add(1441940, new ScWinRound.Factory());
          protocols.Add(1048655, new shop.ScGetHongbao.Factory());
          protocols.Add(1310735, new society.ScOnlineStateChange.Factory());
          protocols.Add(1245223, new fight.ScRankInviteResp.Factory());
          protocols.Add(1245286, new fight.ScLoginRoomWithId.Factory());
          protocols.Add(1441931, new ScDiamondDrop.Factory());
          protocols.Add(1048640, new shop.ScGoldenLottery.Factory());
          protocols.Add(1245209, new fight.CsRoomList.Factory());
          protocols.Add(2752533, new chart.ScFriendRoleRaceChart.Factory());
          protocols.Add(1442011, new ScHideCampInfo.Factory());
          protocols.Add(1114142, new user.ScGetScoreReward.Factory());
          protocols.Add(1441975, new MonsterPosSync.Factory());
          protocols.Add(1441955, new PlayerAnnounce.Factory());
          protocols.Add(1245213, new fight.CsEnableInvite.Factory());
          // Three different classes share the short name KeepAlive: common.KeepAlive here under
          // 2031617, the unprefixed KeepAlive under 1441911 and gnet.KeepAlive under 100. Dropping
          // or changing the prefix on any of these lines would register a different class under
          // that id. If two lines then named the same class, the table would hold two factories of
          // one type.
          protocols.Add(2031617, new common.KeepAlive.Factory());
          protocols.Add(1310820, new society.ScLeagueMatchInfo.Factory());
          protocols.Add(1442023, new CsSight.Factory());
          protocols.Add(786507, new equip.ScPartsCombineChartInfo.Factory());
          protocols.Add(1048658, new shop.ScGetBigGemGachaInfo.Factory());
          protocols.Add(1310765, new society.ScThirdpartySocietyInfo.Factory());
          protocols.Add(1245260, new fight.ScVoteKickoutSync.Factory());
          protocols.Add(1245273, new fight.ScAddBuff.Factory());
          protocols.Add(1048638, new shop.ScLegendCardSync.Factory());
          protocols.Add(1442007, new ScPVERondClear.Factory());
          protocols.Add(1245241, new fight.ScReliveCost.Factory());
          protocols.Add(1114129, new user.ScRobotLevelReward.Factory());
          protocols.Add(1245225, new fight.ScRankAddPlayer.Factory());
          protocols.Add(1114116, new user.ScInitUserRet.Factory());
          protocols.Add(1114157, new user.ScSetSex.Factory());
          protocols.Add(1442006, new ScScoreOnly.Factory());
          protocols.Add(1310830, new society.CsLeagueJoinRes.Factory());
          protocols.Add(1310785, new society.ScGetEndlessRolePageByName.Factory());
          protocols.Add(786485, new equip.ScSubjoinList.Factory());
          protocols.Add(1441984, new CsTelesport.Factory());
          protocols.Add(1310782, new society.CsGetSelfEndlessRolePage.Factory());
          protocols.Add(1245294, new fight.ScChampionCupListNum.Factory());
          protocols.Add(1048593, new shop.CsBuyCard.Factory());
          protocols.Add(1310798, new society.CsLeagueInvite.Factory());
          // Task entries fill every id from 2686977 (task.ScTalentSync) to 2686989
          // (task.ScGetDailyTaskReward), thirteen entries without a gap.
          protocols.Add(2686987, new task.ScDailyTaskChange.Factory());
          protocols.Add(1245259, new fight.ScVoteKickoutResponse.Factory());
          protocols.Add(852003, new chat.ChatMessageInLeague.Factory());
          protocols.Add(1048579, new shop.ScCashList.Factory());
          protocols.Add(1310843, new society.ScKnockoutChenkInNotice.Factory());
          protocols.Add(1310757, new society.ScEnlargeCapacityFailed.Factory());
          protocols.Add(1310817, new society.CsLeagueChartPageByName.Factory());
          protocols.Add(1048654, new shop.CsGetHongbao.Factory());
          // Friend entries run from 917505 (friend.Request) to 917527
          // (friend.ScOfflineFriendMessage) with one hole: 917506 has no entry in the table, so
          // getCodec(917506) returns null even after Init.
          protocols.Add(917516, new friend.RequestByName.Factory());
          protocols.Add(1245299, new fight.CsChampionCupChartList.Factory());
          protocols.Add(1310737, new society.ScAlowJoinRet.Factory());
          protocols.Add(1114127, new user.CsRangeResult.Factory());
          protocols.Add(786469, new equip.ScSlotMachineAdd.Factory());
          protocols.Add(1245269, new fight.ScPveLotteryReward.Factory());
          protocols.Add(1441904, new CsAIJoin.Factory());
          protocols.Add(1245237, new fight.ScFightLotteryInfo.Factory());
          protocols.Add(786501, new equip.ScDestroyPart.Factory());
          protocols.Add(1114117, new user.ScUserInfo.Factory());
          protocols.Add(1441948, new CsJump.Factory());
          protocols.Add(1441925, new CsBombOper.Factory());
          protocols.Add(2752522, new chart.ScRoleMedalChart.Factory());
          protocols.Add(1245281, new fight.CsWatchFriendRoom.Factory());
          protocols.Add(917526, new friend.ScRequestRet.Factory());
          protocols.Add(1179656, new login.ScRoleForbid.Factory());
          protocols.Add(786458, new equip.ScBuyParts.Factory());
          protocols.Add(1441922, new ScMyEnergy.Factory());
          // The openau entries use three ids, 8902, 8904 and 8921, which are not consecutive.
          // Together with the gnet ids from 100 to 110, they are the only ids below 720897 in the
          // table.
          protocols.Add(8904, new openau.QueryOrderRequest.Factory());
          protocols.Add(1441965, new ScBioUseSkillBrd.Factory());
          // login.CsLogin under 1179649 and the unprefixed CsLogin under 1441893 are different
          // classes, and the prefix is the only thing telling these two lines apart. Copying one
          // line to make the other without adjusting both prefix and id registers the wrong class.
          protocols.Add(1179649, new login.CsLogin.Factory());
          protocols.Add(1441926, new ScBombOper.Factory());
          // The same split applies to login.ScLoginRet under 1179650 and the unprefixed ScLoginRet
          // under 1441894: two classes with two ids, told apart here only by the namespace prefix.
          protocols.Add(1179650, new login.ScLoginRet.Factory());
          protocols.Add(786506, new equip.ScPartsCombineChartList.Factory());
          protocols.Add(1442009, new CsMonsterCheck.Factory());
          protocols.Add(2752518, new chart.CsChartReward.Factory());
          protocols.Add(1310824, new society.CsLeagueRecommendTeam.Factory());
          protocols.Add(786465, new equip.ScActivateGroup.Factory());
          protocols.Add(1310839, new society.ScLeagueRankRes.Factory());
          protocols.Add(1245308, new fight.ScRankForbid.Factory());
          protocols.Add(1441983, new ScPlayerBufSync.Factory());
          protocols.Add(1245186, new fight.ScCreateRoomRes.Factory());
          protocols.Add(1048608, new shop.CsExchange.Factory());
          protocols.Add(1048659, new shop.ScFirstWinRewardGoldTimes.Factory());
          protocols.Add(851975, new chat.ScBroadcastMessage.Factory());
          protocols.Add(1310825, new society.ScLeagueRecommendTeam.Factory());
          protocols.Add(1245274, new fight.CsRemoveBuff.Factory());
          protocols.Add(851970, new chat.CsBroadcastMessage.Factory());
          protocols.Add(786461, new equip.CsResearchInfo.Factory());
          protocols.Add(1310759, new society.CsChangeIcon.Factory());
          protocols.Add(1441919, new ScRoundStart.Factory());
          protocols.Add(1442019, new ScAdmire.Factory());
          protocols.Add(1310795, new society.ScLeagueSyncInfo.Factory());
          protocols.Add(1245275, new fight.ScRemoveBuff.Factory());
          protocols.Add(1442029, new ScRolesInRoom.Factory());
          protocols.Add(1310783, new society.CsGeEndlesstRolePageByName.Factory());
          protocols.Add(1048599, new shop.ScLivenessSync.Factory());
          protocols.Add(1441952, new ScAddHp.Factory());
          protocols.Add(1310741, new society.CsSocietyList.Factory());
          protocols.Add(1441954, new ScFall.Factory());
          protocols.Add(1442028, new ShootPrepare.Factory());
          protocols.Add(1310841, new society.CsBuyFactionAp.Factory());
          protocols.Add(2752523, new chart.ScMyRoleMedal.Factory());
          protocols.Add(917518, new friend.ScPraise.Factory());
          protocols.Add(1310818, new society.ScLeagueChartList.Factory());
          protocols.Add(1048652, new shop.ScFreeGemGachaTime.Factory());
          protocols.Add(1310831, new society.ScLeagueStatus.Factory());
          protocols.Add(1114158, new user.CsGetRoleInfo.Factory());
          protocols.Add(786467, new equip.ScSlotMachineStart.Factory());
          protocols.Add(1048627, new shop.ScCashListUpdate.Factory());
          protocols.Add(1310845, new society.CsReplaceFighter.Factory());
          protocols.Add(1310791, new society.ScGeEndlesstRolePageByID.Factory());
          protocols.Add(1441949, new ScJump.Factory());
          protocols.Add(1245230, new fight.CsRankReady.Factory());
          protocols.Add(786464, new equip.CsFreshmanResearch.Factory());
          protocols.Add(1245221, new fight.ScRankInvite.Factory());
          protocols.Add(1441916, new ScKill.Factory());
          protocols.Add(1245283, new fight.ScEndlessPVESelfFightDetail.Factory());
          protocols.Add(1310749, new society.ScJoinedBySociety.Factory());
          protocols.Add(786439, new equip.ScSetActiveEquip.Factory());
          protocols.Add(1310780, new society.CsEndlessExchange.Factory());
          protocols.Add(1441990, new ScNuclearExplorePrepare.Factory());
          protocols.Add(1245253, new fight.ScWatchReady.Factory());
          protocols.Add(1442003, new ScMonsterAppear.Factory());
          protocols.Add(917524, new friend.ScFriendStatus.Factory());
          protocols.Add(1441947, new CsPickupGun.Factory());
          protocols.Add(786444, new equip.ScRepairEquipGroupRet.Factory());
          protocols.Add(1310813, new society.ScLeagueFamer.Factory());
          protocols.Add(851974, new chat.PrivateMessage.Factory());
          protocols.Add(1441992, new ScFlashExplore.Factory());
          protocols.Add(1310800, new society.CsLeagueAcceptInvite.Factory());
          protocols.Add(1245282, new fight.ScInviteRet.Factory());
          protocols.Add(1245300, new fight.CsChampionCupChartPageByName.Factory());
          protocols.Add(1310770, new society.ScEndlessFactionRank.Factory());
          protocols.Add(1310826, new society.CsLeagueJoin.Factory());
          protocols.Add(1310809, new society.ScLeagueSign.Factory());
          protocols.Add(1310730, new society.ScAdminAsign.Factory());
          protocols.Add(786488, new equip.ScPartsHecheng.Factory());
          protocols.Add(917510, new friend.ScRequestList.Factory());
          protocols.Add(1441974, new ScMonsterAttack.Factory());
          protocols.Add(786491, new equip.CsExchangeParts.Factory());
          protocols.Add(852000, new chat.ScChatMessageInFight.Factory());
          protocols.Add(1310822, new society.ScLeagueMemberOnlineAdd.Factory());
          protocols.Add(2752530, new chart.ScFriendRolePointChart.Factory());
          protocols.Add(1245202, new fight.Dismiss.Factory());
          protocols.Add(917523, new friend.ScRequestRefused.Factory());
          protocols.Add(786504, new equip.CsPartsCombineChartList.Factory());
          protocols.Add(1179652, new login.CsCreateRole.Factory());
          protocols.Add(1441912, new ScBornPrepare.Factory());
          protocols.Add(1442017, new ScHideChoose.Factory());
          protocols.Add(1310747, new society.ScRefuseJoinRet.Factory());
          protocols.Add(1441959, new CsTick.Factory());
          protocols.Add(1441964, new ScBioUseSkillRes.Factory());
          protocols.Add(1441967, new ScBioAccDamage.Factory());
          protocols.Add(1048607, new shop.ScWeekCardReturn.Factory());
          protocols.Add(1310778, new society.ScGetRewardRes.Factory());
          // society.CsCreate holds the lowest society id, 1310721, while society.ScCreateRet at
          // 1310722 is registered near the top of the method, so entries with neighbouring ids can
          // be far apart in the listing.
          protocols.Add(1310721, new society.CsCreate.Factory());
          protocols.Add(1441936, new CsAction.Factory());
          protocols.Add(1310793, new society.ScGetEndlessExchangedItems.Factory());
          protocols.Add(1441996, new ScGlassInitInfo.Factory());
          protocols.Add(1114161, new user.CsFreshmanResult.Factory());
          protocols.Add(786443, new equip.ScRepairItemRet.Factory());
          protocols.Add(786451, new equip.CsActivateGroup.Factory());
          protocols.Add(786433, new equip.ScEquipGroup.Factory());
          protocols.Add(786495, new equip.ScOneGunParts.Factory());
          protocols.Add(1310729, new society.CsAdminAsign.Factory());
          protocols.Add(2686984, new task.CsResetTalent.Factory());
          protocols.Add(1114139, new user.ScGetFightReward.Factory());
          protocols.Add(1441987, new ScShockWave.Factory());
          protocols.Add(1048602, new shop.ScFirstAddCashSync.Factory());
          protocols.Add(1310736, new society.CsAlowJoin.Factory());
          protocols.Add(786438, new equip.ScDeEquip.Factory());
          protocols.Add(1048577, new shop.CsBuy.Factory());
          protocols.Add(1114163, new user.ScSNSShareStatus.Factory());
          protocols.Add(1245288, new fight.CsChangePveIndependenceStatus.Factory());
          protocols.Add(1048583, new shop.CsRechargeHonor.Factory());
          // Three distinct equip classes carry DefaultActor names: equip.ScSetDefaultActor at
          // 786481 here, equip.SetDefaultActor at 786447 and equip.CsSetDefaultActor at 786480.
          // Each is its own key, so editing one line leaves the other two registered.
          protocols.Add(786481, new equip.ScSetDefaultActor.Factory());
          protocols.Add(1245214, new fight.ScFightResult.Factory());
          protocols.Add(852002, new chat.ScChatForbidInfo.Factory());
          protocols.Add(786449, new equip.CsResearch.Factory());
          protocols.Add(1310835, new society.ScLeagueBack.Factory());
          protocols.Add(1441963, new CsBioUseSkill.Factory());
          protocols.Add(1310723, new society.CsJoinByName.Factory());
          protocols.Add(1310802, new society.CsLeagueKickout.Factory());
          protocols.Add(1441929, new ScGunDrop.Factory());
          protocols.Add(1245207, new fight.CsShowLineStatus.Factory());
          protocols.Add(786486, new equip.ScActorChange.Factory());
          protocols.Add(1114165, new user.ScHeadIconSync.Factory());
          // The gnet entries use the smallest ids in the table: 100, 101, 102, 103, 106 and 110.
          // Values between them, such as 104, 105 or 107, have no entry, so getCodec returns null
          // for them.
          protocols.Add(110, new gnet.OnlineAnnounce.Factory());
          // Mail entries fill every id from 2818049 (mail.ScSyncMailBoxStatus) to 2818055
          // (mail.ScGetMailAttach), seven entries with no gap; 2818055 is the largest id in the
          // table.
          protocols.Add(2818049, new mail.ScSyncMailBoxStatus.Factory());
          protocols.Add(786470, new equip.CsSlotMachineEnd.Factory());
          protocols.Add(983043, new item.ScAcountSync.Factory());
          protocols.Add(8902, new openau.ServerIDResponse.Factory());
          // fight.ScLoginRoom at 1245189 and fight.ScLoginRoomWithId at 1245286 are separate
          // classes with keys far apart, so a lookup of one id never returns the other's object.
          protocols.Add(1245189, new fight.ScLoginRoom.Factory());
          protocols.Add(1442015, new ScRoundWinProp.Factory());
          protocols.Add(786441, new equip.CsRepairItem.Factory());
          protocols.Add(1441908, new ScGrenadeThrow.Factory());
          protocols.Add(2752524, new chart.ScFriendRoleMedalChart.Factory());
          protocols.Add(1048631, new shop.CsGiveItem.Factory());
          protocols.Add(1441924, new ScAvoidDamage.Factory());
          protocols.Add(1245266, new fight.ScSuperRankEndBrd.Factory());
          protocols.Add(917520, new friend.CsRequestConfirmed.Factory());
          protocols.Add(1310762, new society.CsJoinByMemberId.Factory());
          protocols.Add(2686977, new task.ScTalentSync.Factory());
          protocols.Add(1310847, new society.ScKnockoutResult.Factory());
          protocols.Add(1245257, new fight.ScVoteKickoutInfo.Factory());
          protocols.Add(983044, new item.CsUseItem.Factory());
          protocols.Add(1245200, new fight.CsStart.Factory());
          protocols.Add(786447, new equip.SetDefaultActor.Factory());
          protocols.Add(2752516, new chart.ScRoleRankChart.Factory());
          protocols.Add(1245188, new fight.ScJoinRoomRes.Factory());
          protocols.Add(1114137, new user.ScOnlineRewardInfo.Factory());
          protocols.Add(1441980, new ScReliveOthers.Factory());
          protocols.Add(1310794, new society.CsLeagueUpdateInfo.Factory());
          protocols.Add(1441941, new ScRoundKill.Factory());
          protocols.Add(1441991, new CsFlashExplore.Factory());
          protocols.Add(1048613, new shop.ScGemCashSync.Factory());
          protocols.Add(1442020, new CsTaunt.Factory());
          protocols.Add(1245293, new fight.ScChampionCupQuit.Factory());
          protocols.Add(1441939, new ScRoundPrepare.Factory());
          protocols.Add(851973, new chat.UserRollingMessage.Factory());
          protocols.Add(1114138, new user.CsGetFightReward.Factory());
          protocols.Add(1442024, new ScSight.Factory());
          protocols.Add(1048614, new shop.ScAccCashStatus.Factory());
          protocols.Add(1245284, new fight.ScHideFightResult.Factory());
          protocols.Add(1441938, new ScPickupItem.Factory());
          protocols.Add(1048588, new shop.CsGemLotteryInfo.Factory());
          protocols.Add(1048643, new shop.CsBuyVIPGift.Factory());
          protocols.Add(1048587, new shop.ScGemLotteryList.Factory());
          protocols.Add(1048591, new shop.ScBuyGift.Factory());
          protocols.Add(1245287, new fight.CsPveFight.Factory());
          protocols.Add(1245215, new fight.ScSelfFightDetail.Factory());
          protocols.Add(1441982, new ScPropDrop.Factory());
          protocols.Add(1310725, new society.ScJoinRet.Factory());
          protocols.Add(786478, new equip.ScGunResearch.Factory());
          protocols.Add(1114148, new user.CsChannelGiftCode.Factory());
          protocols.Add(1048604, new shop.ScGemLotteryBrd.Factory());
          protocols.Add(1114132, new user.ScDailyRewardRet.Factory());
          protocols.Add(1441956, new ScWatchPlayerOnline.Factory());
          protocols.Add(1310740, new society.ScKickoutRet.Factory());
          protocols.Add(786472, new equip.ScSlotMachineFailRes.Factory());
          protocols.Add(852004, new chat.ScAdMessage.Factory());
          // Each factory constructor named in these lines runs once, when Init first executes,
          // whether or not getCodec is ever asked for that id. If one throws, Init stops at that
          // line, and the guard at its top keeps the rest from ever being added.
          protocols.Add(1114120, new user.HideMedal.Factory());
          protocols.Add(1441930, new ScMoneyDrop.Factory());
          protocols.Add(2752520, new chart.ScFriendWeekKillChart.Factory());
          protocols.Add(1245306, new fight.CsRankHistory.Factory());
          protocols.Add(1114114, new user.ScFirstShopping.Factory());
          protocols.Add(1179653, new login.ScCreateRole.Factory());
          protocols.Add(1441920, new ScWaitRelive.Factory());
          protocols.Add(1245304, new fight.ScChampionCupOpenSet.Factory());
          protocols.Add(2752531, new chart.ScRoleRaceChart.Factory());
          protocols.Add(2686985, new task.ScResetTalent.Factory());
          protocols.Add(917507, new friend.ScRequestConfirmed.Factory());
          protocols.Add(1245297, new fight.ScChampionCupFightDetail.Factory());
          protocols.Add(786466, new equip.CsSlotMachineStart.Factory());
          protocols.Add(1245199, new fight.CsChangeSide.Factory());
          protocols.Add(1441909, new CsGrenadeExplode.Factory());
          protocols.Add(1245262, new fight.ScWaitWatchInfo.Factory());
          protocols.Add(1245212, new fight.ScChangeRoomInfo.Factory());
          protocols.Add(1310828, new society.ScLeagueJoinList.Factory());
          protocols.Add(1442004, new CsFillAmmo.Factory());
          protocols.Add(1310779, new society.ScEndlessMoney.Factory());
          protocols.Add(1048595, new shop.ScExchangeTicketSync.Factory());
          protocols.Add(103, new gnet.Response.Factory());
          protocols.Add(1310739, new society.ScQuit.Factory());
          protocols.Add(1310777, new society.CsGetReward.Factory());
          protocols.Add(1310806, new society.CsLeagueLeave.Factory());
          protocols.Add(2818054, new mail.CsGetMailAttach.Factory());
          protocols.Add(2686980, new task.CsAddTalent.Factory());
          protocols.Add(1245246, new fight.CsReport.Factory());
          protocols.Add(1310760, new society.ScChangeIconFailed.Factory());
          protocols.Add(1048630, new shop.ScShopDiscountRemove.Factory());
          protocols.Add(1245204, new fight.CsKickout.Factory());
          protocols.Add(786479, new equip.ScActorExpire.Factory());
          protocols.Add(786437, new equip.ScEquipChange.Factory());
          protocols.Add(852006, new chat.ScChatMessageInChampionCup.Factory());
          protocols.Add(1245264, new fight.ScCancelWaitWatch.Factory());
          protocols.Add(1441995, new ScDirectionalRocket.Factory());
          protocols.Add(1441900, new ScMultiShoot.Factory());
          protocols.Add(1441946, new ScFillBulletStop.Factory());
          protocols.Add(1245210, new fight.ScRoomList.Factory());
          protocols.Add(1179657, new login.ScLoginQueueInfo.Factory());
          protocols.Add(1245234, new fight.ScLotteryInfo.Factory());
          protocols.Add(786440, new equip.ScAddEquipTab.Factory());
          protocols.Add(1048639, new shop.CsGoldenLottery.Factory());
          protocols.Add(1179654, new login.ScServerDown.Factory());
          protocols.Add(1310789, new society.ScGetEndlessFactionPageByName.Factory());
          protocols.Add(1048606, new shop.ScVipCashSync.Factory());
          protocols.Add(1441894, new ScLoginRet.Factory());
          protocols.Add(1114115, new user.CsInitUser.Factory());
          // chat.BroadcastMessage at 851971, chat.CsBroadcastMessage at 851970 and
          // chat.ScBroadcastMessage at 851975 are three separate classes. The leading Cs or Sc is
          // part of the class name, and each name resolves to a different factory.
          protocols.Add(851971, new chat.BroadcastMessage.Factory());
          protocols.Add(2818050, new mail.CsGetMailList.Factory());
          protocols.Add(1310781, new society.ScEndlessExchangeRes.Factory());
          protocols.Add(1245277, new fight.ScPVEFightResult.Factory());
          protocols.Add(1048642, new shop.ScGoldenLotteryInfo.Factory());
          protocols.Add(1441971, new ScMonsterBorn.Factory());
          protocols.Add(1048641, new shop.CsGoldenLotteryReset.Factory());
          protocols.Add(2752527, new chart.ScFriendRoleResearchChart.Factory());
          protocols.Add(786474, new equip.CsSaleStudyPoint.Factory());
          protocols.Add(1114154, new user.ScGetActivityNotice.Factory());
          protocols.Add(1442030, new ScSyncTime.Factory());
          protocols.Add(1245272, new fight.CsAddBuff.Factory());
          protocols.Add(786482, new equip.ScGunTransformBrd.Factory());
          protocols.Add(786452, new equip.ScGroupStatus.Factory());
          protocols.Add(2752514, new chart.ScWeekKillChart.Factory());
          protocols.Add(1048628, new shop.ScShopDiscountInfo.Factory());
          protocols.Add(917519, new friend.ScSyncPraiseList.Factory());
          protocols.Add(2686979, new task.ScResearchTalentPointSync.Factory());
          protocols.Add(1441923, new CsRelive.Factory());
          protocols.Add(1114122, new user.CsFreshmanProgress.Factory());
          protocols.Add(1245290, new fight.CsChampionCupReady.Factory());
          protocols.Add(786487, new equip.CsPartsHecheng.Factory());
          protocols.Add(1048635, new shop.CsReceivePresent.Factory());
          protocols.Add(1245247, new fight.CsRoomPassword.Factory());
          protocols.Add(786480, new equip.CsSetDefaultActor.Factory());
          protocols.Add(2686988, new task.CsGetDailyTaskReward.Factory());
          protocols.Add(786435, new equip.CsEquip.Factory());
          protocols.Add(1048581, new shop.ScAddCashOrderInfo.Factory());
          // This unprefixed KeepAlive has key 1441911, separate from the keys of common.KeepAlive
          // and gnet.KeepAlive, so each of the three can be looked up on its own.
          protocols.Add(1441911, new KeepAlive.Factory());
          protocols.Add(1245280, new fight.ScPveRewardTimes.Factory());
          protocols.Add(1441976, new ScPVERoundStart.Factory());
          protocols.Add(1048647, new shop.CsGemGacha.Factory());
          protocols.Add(1048594, new shop.ScBuyCard.Factory());
          protocols.Add(786450, new equip.ScResearch.Factory());
          protocols.Add(1310751, new society.CsMemberList.Factory());
          protocols.Add(1245307, new fight.ScRankHistory.Factory());
          protocols.Add(1245261, new fight.ScVoteKickoutFinal.Factory());
          protocols.Add(1310761, new society.ScChangeIcon.Factory());
          protocols.Add(1245292, new fight.CsChampionCupQuit.Factory());
          protocols.Add(786508, new equip.ScPartsCombineChartNotFing.Factory());
          protocols.Add(1441957, new ScBioBoss.Factory());
          protocols.Add(1442000, new ScRebirthGlasses.Factory());
          protocols.Add(1245240, new fight.ScVipLotteryInfo.Factory());
          protocols.Add(2686986, new task.ScDailyTaskSync.Factory());
          protocols.Add(1441921, new ScMyKill.Factory());
          protocols.Add(1179655, new login.CsReconnectLogin.Factory());
          protocols.Add(2686989, new task.ScGetDailyTaskReward.Factory());
          protocols.Add(1114150, new user.ScDORSALIOInvite.Factory());
          protocols.Add(917505, new friend.Request.Factory());
          protocols.Add(1245245, new fight.ScRankInfo.Factory());
          protocols.Add(1442026, new ScGrenadeBrace.Factory());
          protocols.Add(2752513, new chart.CsGetChart.Factory());
          protocols.Add(1114124, new user.ScRobotLevelStatus.Factory());
          // fight.CsQuit at 1245203 and society.CsQuit at 1310738 share a short name but live in
          // different namespaces under different ids, so the prefix alone decides which factory
          // each key holds.
          protocols.Add(1245203, new fight.CsQuit.Factory());
          protocols.Add(1310815, new society.ScLeagueRecordDetail.Factory());
          protocols.Add(1441895, new ScRoleStatusSync.Factory());
          protocols.Add(1245255, new fight.CsVoteKickout.Factory());
          protocols.Add(852005, new chat.CsChatMessageInChampionCup.Factory());
          protocols.Add(786468, new equip.CsSlotMachineAdd.Factory());
          protocols.Add(1442013, new ScHideCampPoint.Factory());
          protocols.Add(983042, new item.ScPackageRemove.Factory());
          protocols.Add(786456, new equip.ScPartsInfo.Factory());
          protocols.Add(2818055, new mail.ScGetMailAttach.Factory());
          protocols.Add(2686978, new task.ScTalentPointSync.Factory());
          protocols.Add(1441978, new ScPVEFreeRelive.Factory());
          protocols.Add(1310838, new society.ScLeagueRankInfoChange.Factory());
          protocols.Add(1310833, new society.ScLeagueCheckIn.Factory());
          protocols.Add(1048653, new shop.ScHongbaoBrd.Factory());
          protocols.Add(1245235, new fight.CsFightLottery.Factory());
          // The four generial entries fill ids 720897 to 720900 without a gap: ScMessage,
          // EnableGameObj, CsPing and ScPing, the last two sitting on adjacent keys like other Cs
          // and Sc pairs.
          protocols.Add(720899, new generial.CsPing.Factory());
          protocols.Add(1310814, new society.CsLeagueRecordDetail.Factory());
          protocols.Add(1245254, new fight.CsQuitWatchRoom.Factory());
          protocols.Add(1441951, new ScFightEnd.Factory());
          protocols.Add(1048645, new shop.ScVIPGiftSync.Factory());
          protocols.Add(1114164, new user.CsChangeNameByPresent.Factory());
          protocols.Add(1245222, new fight.CsRankInviteResp.Factory());
          protocols.Add(1441961, new ScBioBoxDrop.Factory());
          protocols.Add(1310840, new society.CsLeagueRank.Factory());
          protocols.Add(917511, new friend.CsRequestDetailInfo.Factory());
          protocols.Add(1310746, new society.ScRefuseJoin.Factory());
          protocols.Add(1245185, new fight.CsCreateRoom.Factory());
          protocols.Add(786457, new equip.CsBuyParts.Factory());
          protocols.Add(1114134, new user.ScFightStat.Factory());
          protocols.Add(786494, new equip.ScAllGunParts.Factory());
          protocols.Add(1048596, new shop.ScLuckyTicketSync.Factory());
          protocols.Add(1310734, new society.ChangeNotice.Factory());
          protocols.Add(1048590, new shop.CsBuyGift.Factory());
          protocols.Add(1245217, new fight.ScRepareLastEquipsRet.Factory());
          protocols.Add(1245291, new fight.ScChampionCupReady.Factory());
          protocols.Add(1114166, new user.ScHeadIconAdd.Factory());
          protocols.Add(1310753, new society.ScOnlineChatRoleList.Factory());
          protocols.Add(786509, new equip.CsQuickCombinePart.Factory());
          protocols.Add(2818052, new mail.CsGetMailDetail.Factory());
          protocols.Add(1114151, new user.ScDORSALIOInviteUpdate.Factory());
          protocols.Add(720900, new generial.ScPing.Factory());
          protocols.Add(1441935, new ScFillBullet.Factory());
          protocols.Add(1245201, new fight.ScOwnerChange.Factory());
          protocols.Add(1310801, new society.ScLeagueAcceptInvite.Factory());
          protocols.Add(1442022, new ScHideRandMapType.Factory());
          protocols.Add(917509, new friend.ScFriendList.Factory());
          // user.ChangeIcon at 1114128 is a different class from society.CsChangeIcon at 1310759
          // and society.ScChangeIcon at 1310761. Changing the prefix on this line would swap in a
          // different type, even though the short names look alike.
          protocols.Add(1114128, new user.ChangeIcon.Factory());
          protocols.Add(786473, new equip.ScStudyPointSync.Factory());
          protocols.Add(1048600, new shop.CsGetLivenessReward.Factory());
          protocols.Add(786475, new equip.ScSaleStudyPoint.Factory());
          protocols.Add(786498, new equip.CsExtractPart.Factory());
          protocols.Add(1441899, new CsMultiShoot.Factory());
          protocols.Add(1048592, new shop.ScGiftSync.Factory());
          protocols.Add(1245206, new fight.ScStartRet.Factory());
          protocols.Add(786476, new equip.ScGunProgress.Factory());
          protocols.Add(1245196, new fight.ScInviteInfo.Factory());
          protocols.Add(1245205, new fight.ScKickout.Factory());
          protocols.Add(1048629, new shop.ScShopDiscountAdd.Factory());
          protocols.Add(1245249, new fight.CsWatchRoom.Factory());
          protocols.Add(1245303, new fight.ScChampionCupChartNotFing.Factory());
          protocols.Add(1441950, new ScVipStatus.Factory());
          protocols.Add(1310763, new society.CsGetSocietyPageByName.Factory());
          protocols.Add(1310823, new society.ScLeagueMemberOnlineRemove.Factory());
          // WeaponChange at 1441906 and BulletChange at 1441944 are unprefixed names that do not
          // start with Cs or Sc. They are registered like the rest, and getCodec treats every key
          // the same way, whatever the class name looks like.
          protocols.Add(1441906, new WeaponChange.Factory());
          protocols.Add(917525, new friend.ScFriendFightInfo.Factory());
          protocols.Add(1245251, new fight.ScWatchRoomSyncInfo.Factory());
          protocols.Add(1114162, new user.CsSNSShared.Factory());
          protocols.Add(1310732, new society.ScNewMemberRequest.Factory());
          protocols.Add(1179651, new login.CsAuanyLogin.Factory());
          protocols.Add(1245208, new fight.ScLineInfo.Factory());
          protocols.Add(1310755, new society.ScOnlineChatRemove.Factory());
          protocols.Add(1245228, new fight.ScRankQuit.Factory());
          protocols.Add(1310727, new society.CsJoinList.Factory());
          protocols.Add(1114145, new user.CsChangeName.Factory());
          protocols.Add(1114159, new user.ScGetRoleInfo.Factory());
          protocols.Add(1441973, new CsMonsterAttack.Factory());
          protocols.Add(851999, new chat.CsChatMessageInFight.Factory());
          protocols.Add(1048656, new shop.CsBigGemGacha.Factory());
          protocols.Add(1245192, new fight.ScRemovePlayer.Factory());
          protocols.Add(106, new gnet.KeyExchange.Factory());
          protocols.Add(1245302, new fight.ScChampionCupChartInfo.Factory());
          protocols.Add(786445, new equip.CsBuyActor.Factory());
          protocols.Add(1245224, new fight.ScRankTeamInfo.Factory());
          protocols.Add(2752519, new chart.ScChartReward.Factory());
          protocols.Add(1441968, new ScBioKnifeKill.Factory());
          protocols.Add(1245278, new fight.ScPVESelfFightDetail.Factory());
          protocols.Add(1245191, new fight.ScAddPlayer.Factory());
          protocols.Add(1245310, new fight.CsQuickJoinCrossRoom.Factory());
          protocols.Add(786477, new equip.CsGunResearch.Factory());
          protocols.Add(1310728, new society.ScJoinList.Factory());
          // gnet.KeepAlive takes 100, the smallest key in the table, so any id from 0 to 99, or
          // any negative id, makes getCodec return null.
          protocols.Add(100, new gnet.KeepAlive.Factory());
          protocols.Add(1441986, new CsShockWave.Factory());
          protocols.Add(1114126, new user.ScScoreChange.Factory());
          protocols.Add(1114155, new user.ScRemoveActivityNotice.Factory());
          protocols.Add(1441927, new ScBombPos.Factory());
          protocols.Add(1441928, new ScBombExplode.Factory());
          protocols.Add(786502, new equip.CsCombinePart.Factory());
          protocols.Add(2818051, new mail.ScGetMailList.Factory());
          protocols.Add(1048598, new shop.ScVipCardSync.Factory());
          protocols.Add(1245220, new fight.CsRankInvite.Factory());
          protocols.Add(1114141, new user.CsGetScoreReward.Factory());
          protocols.Add(1048584, new shop.ScRechargeHonor.Factory());
          protocols.Add(1310744, new society.ScRemoveAsign.Factory());
          protocols.Add(786510, new equip.ScQuickCombinePart.Factory());
          protocols.Add(2686981, new task.ScAddTalent.Factory());
          protocols.Add(1245244, new fight.CsRankInfo.Factory());
          protocols.Add(1310834, new society.CsLeagueBack.Factory());
          protocols.Add(917517, new friend.CsPraise.Factory());
          protocols.Add(917527, new friend.ScOfflineFriendMessage.Factory());
          protocols.Add(1442016, new CsHideChoose.Factory());
          protocols.Add(1048612, new shop.ScPickupHonor.Factory());
          protocols.Add(1245289, new fight.CsAutoFire.Factory());
          protocols.Add(1310799, new society.ScLeagueInvite.Factory());
          protocols.Add(1114156, new user.CsSetSex.Factory());
          protocols.Add(1310842, new society.ScBuyFactionAp.Factory());
          protocols.Add(1048633, new shop.ScGetItemPresent.Factory());
          protocols.Add(1245218, new fight.CsDoubleReward.Factory());
          protocols.Add(1310797, new society.ScLeagueCreateTeam.Factory());
          protocols.Add(1114140, new user.ScFightRewardInfo.Factory());
          protocols.Add(1441988, new CsNuclearExplorePrepare.Factory());
          protocols.Add(1245231, new fight.ScRankReady.Factory());
          protocols.Add(1442021, new ScTaunt.Factory());
          protocols.Add(1245279, new fight.CsGetPveReward.Factory());
          protocols.Add(1245194, new fight.CsSetReadyState.Factory());
          protocols.Add(2752517, new chart.ScMyRoleRank.Factory());
          protocols.Add(1310756, new society.CsEnlargeCapacity.Factory());
          protocols.Add(1441917, new ScScore.Factory());
          protocols.Add(1245216, new fight.CsRepareLastEquips.Factory());
          protocols.Add(917514, new friend.RemoveBlackList.Factory());
          protocols.Add(786505, new equip.CsPartsCombineChartPageByName.Factory());
          protocols.Add(1441914, new ScChooseEquipRes.Factory());
          protocols.Add(1048650, new shop.ScGachaBrd.Factory());
          protocols.Add(1114147, new user.ScMedalBrd.Factory());
          protocols.Add(1245195, new fight.CsInvite.Factory());
          protocols.Add(1048611, new shop.ScFirstWinReward.Factory());
          protocols.Add(1310790, new society.CsGeEndlesstRolePageByID.Factory());
          protocols.Add(1245226, new fight.RankEnableInvite.Factory());
          protocols.Add(786499, new equip.ScExtractPart.Factory());
          protocols.Add(1441960, new ScBioExp.Factory());
          protocols.Add(1245265, new fight.ScSuperRankPointSync.Factory());
          protocols.Add(1442012, new ScReChooseThing.Factory());
          protocols.Add(1441993, new CsDirectionalRocket.Factory());
          protocols.Add(1048651, new shop.ScHonorGachaTimes.Factory());
          protocols.Add(720898, new generial.EnableGameObj.Factory());
          protocols.Add(2752526, new chart.ScMyRoleResearch.Factory());
          protocols.Add(1441999, new ScBrokenGlasses.Factory());
          protocols.Add(917513, new friend.AddedBlackList.Factory());
          protocols.Add(1245233, new fight.CsJoinFriendRoom.Factory());
          protocols.Add(1245219, new fight.ScDoubleRewardRet.Factory());
          protocols.Add(1310796, new society.CsLeagueCreateTeam.Factory());
          protocols.Add(1442014, new ScFinalTime.Factory());
          // user.ScInitUser takes 1114113, the lowest user id, yet sits after hundreds of other
          // entries. Placement has no effect on getCodec, because lookup does not depend on
          // insertion order.
          protocols.Add(1114113, new user.ScInitUser.Factory());
          protocols.Add(8921, new openau.DataBetweenAuAnyAndClient.Factory());
          protocols.Add(1245193, new fight.ScSyncPlayerFlag.Factory());
          protocols.Add(1245198, new fight.ScReject.Factory());
          protocols.Add(1310837, new society.ScLeagueWatch.Factory());
          protocols.Add(1114118, new user.ScVipExpire.Factory());
          // CsGrenadeThrow at 1441907 and ScGrenadeThrow at 1441908 are another adjacent pair
          // registered far apart in the listing; an edit to one line leaves the other's key
          // unchanged.
          protocols.Add(1441907, new CsGrenadeThrow.Factory());
          protocols.Add(1245227, new fight.CsRankQuit.Factory());
          protocols.Add(1310786, new society.CsGetSelfEndlessFactionPage.Factory());
          protocols.Add(1310803, new society.ScLeagueKickout.Factory());
          protocols.Add(786460, new equip.ScTransform.Factory());
          protocols.Add(1179659, new login.CsClientCheckRes.Factory());
          protocols.Add(1048580, new shop.CsAddCashReq.Factory());
          protocols.Add(1114121, new user.ErrorType.Factory());
          protocols.Add(983041, new item.ScPackageSync.Factory());
          protocols.Add(1310764, new society.ScSelfSocietyInfo.Factory());
          protocols.Add(1048657, new shop.CsGetBigGemGachaInfo.Factory());
          protocols.Add(2686983, new task.ScAddResearchTalent.Factory());
          protocols.Add(851976, new chat.SystemBoardMessage.Factory());
          protocols.Add(1114136, new user.ScGetOnlineReward.Factory());
          protocols.Add(2686982, new task.CsAddResearchTalent.Factory());
          protocols.Add(1245263, new fight.CsCancelWaitWatch.Factory());
          protocols.Add(1441979, new CsReliveOthers.Factory());
          protocols.Add(1048648, new shop.ScGachaFailRes.Factory());
          protocols.Add(1245243, new fight.ScSyncRankRoomInfo.Factory());
          protocols.Add(1245296, new fight.ScRoleChampionCupInfo.Factory());
          protocols.Add(852001, new chat.ScChatMessageInFightWatch.Factory());
          protocols.Add(1441918, new ScRoundEnd.Factory());
          protocols.Add(1245239, new fight.ScVipLotteryResp.Factory());
          protocols.Add(1245248, new fight.ScCTalkRoomInfo.Factory());
          protocols.Add(1441970, new ScBioHero.Factory());
          protocols.Add(786453, new equip.CsRefreshFame.Factory());
          protocols.Add(786471, new equip.ScSlotMachineEnd.Factory());
          protocols.Add(786436, new equip.CsDeEquip.Factory());
          // fight.CsReject at 1245197 and fight.ScReject at 1245198 form one more adjacent pair.
          // No new entry can go between them without reusing one of the two ids, since no integer
          // lies between them.
          protocols.Add(1245197, new fight.CsReject.Factory());
          protocols.Add(1114133, new user.ScDailyRewardInfo.Factory());
          protocols.Add(1245285, new fight.ScHideSelfFightDetail.Factory());
          protocols.Add(1441896, new CsRoleStatusReport.Factory());
          protocols.Add(1114146, new user.ScChangeName.Factory());
          protocols.Add(1245295, new fight.ScChampionCupInfo.Factory());
          protocols.Add(1048609, new shop.ScExchange.Factory());
          protocols.Add(786459, new equip.CsTransform.Factory());
          protocols.Add(1441944, new BulletChange.Factory());
          protocols.Add(786434, new equip.CsSetActiveEquip.Factory());
          protocols.Add(1048649, new shop.ScGachaResult.Factory());
          protocols.Add(1310808, new society.CsLeagueSign.Factory());
          protocols.Add(1442010, new ScMaxHp.Factory());
          protocols.Add(1441902, new ScSpawnAI.Factory());
          protocols.Add(1310743, new society.CsRemoveAdmin.Factory());
          protocols.Add(2752515, new chart.ScMyWeekKill.Factory());
          protocols.Add(1048589, new shop.ScGemLotteryInfo.Factory());
          protocols.Add(2752532, new chart.ScMyRoleRace.Factory());
          protocols.Add(1310792, new society.CsGetEndlessExchangedItems.Factory());
          protocols.Add(1114123, new user.ScFreshmanProgress.Factory());
          protocols.Add(2752525, new chart.ScRoleResearchChart.Factory());
          protocols.Add(1114149, new user.ScChannelGiftCode.Factory());
          protocols.Add(1441915, new ScBorn.Factory());
          protocols.Add(1245256, new fight.ScVoteKickoutRes.Factory());
          protocols.Add(2752529, new chart.ScMyRolePoint.Factory());
          protocols.Add(1441933, new ScGunChange.Factory());
          protocols.Add(1441958, new ScBioInfected.Factory());
          protocols.Add(786454, new equip.ScFameList.Factory());
          protocols.Add(786463, new equip.ScRefreshFameTimes.Factory());
          protocols.Add(851972, new chat.RollingMessage.Factory());
          protocols.Add(1310771, new society.CsSocietyChallegeInfo.Factory());
          protocols.Add(1048582, new shop.ScAddCashRes.Factory());
          protocols.Add(1048578, new shop.ScBuyRet.Factory());
          protocols.Add(1441966, new ScBioProtectLayer.Factory());
          protocols.Add(1310784, new society.ScGetSelfEndlessRolePage.Factory());
          protocols.Add(1048626, new shop.ScBuyGiftBrd.Factory());
          protocols.Add(1310804, new society.CsLeagueAppoint.Factory());
          protocols.Add(1310745, new society.CsRefuseJoin.Factory());
          protocols.Add(1310772, new society.ScSocietyChallegeInfo.Factory());
          // RoleQuit at 1441901 is unprefixed, while the quit classes in fight and society carry
          // prefixes. Changing any of these prefixes points its id at another class, or stops the
          // build if no matching type exists.
          protocols.Add(1441901, new RoleQuit.Factory());
          protocols.Add(1245309, new fight.ScRankResetPoint.Factory());
          protocols.Add(1048646, new shop.CsHonorGacha.Factory());
          protocols.Add(1245252, new fight.CsWatchReady.Factory());
          protocols.Add(1310819, new society.CsLeagueMatchInfo.Factory());
          protocols.Add(1442005, new ScFillAmmo.Factory());
          protocols.Add(1114144, new user.AddMedal.Factory());
          protocols.Add(1310726, new society.ScSocietyInfo.Factory());
          protocols.Add(1245229, new fight.RankKickout.Factory());
          protocols.Add(1310816, new society.CsLeagueChartList.Factory());
          protocols.Add(786493, new equip.ScResearchPoint.Factory());
          protocols.Add(1245258, new fight.CsVoteKickoutResponse.Factory());
          protocols.Add(786490, new equip.ScSellParts.Factory());
          protocols.Add(1310846, new society.ScReplaceFighter.Factory());
          protocols.Add(1245301, new fight.ScChampionCupChartList.Factory());
          protocols.Add(1310748, new society.ScOwnerChanged.Factory());
          protocols.Add(786483, new equip.CsAttachSubjoin.Factory());
          protocols.Add(786448, new equip.CsCreateNewEquipTab.Factory());
          protocols.Add(1245236, new fight.ScFightLotteryResp.Factory());
          protocols.Add(2818053, new mail.ScGetMailDetail.Factory());
          protocols.Add(917522, new friend.ScRequest.Factory());
          protocols.Add(786492, new equip.ScExchangeParts.Factory());
          protocols.Add(1441910, new ScGrenadeExplode.Factory());
          protocols.Add(1441913, new CsChooseEquip.Factory());
          protocols.Add(1310752, new society.ScMemberList.Factory());
          protocols.Add(917521, new friend.ScPraiseRet.Factory());
          protocols.Add(1245267, new fight.ScSuperRankRes.Factory());
          protocols.Add(917515, new friend.ScFriendInfo.Factory());
          protocols.Add(1310829, new society.ScLeagueJoinListAdd.Factory());
          protocols.Add(1442001, new CsGrenadeHit.Factory());
          protocols.Add(1114135, new user.CsGetOnlineReward.Factory());
          // This unprefixed CsLogin holds 1441893, the lowest id among unprefixed entries.
          // getCodec(1441893) draws from this factory, while getCodec(1179649) draws from
          // login.CsLogin's.
          protocols.Add(1441893, new CsLogin.Factory());
          protocols.Add(1441942, new ScMyMoney.Factory());
          protocols.Add(786446, new equip.ScBuyActorRet.Factory());
          protocols.Add(1245242, new fight.ScFightItemCost.Factory());
          protocols.Add(1048615, new shop.ScCashDiscountStatus.Factory());
          protocols.Add(1048601, new shop.ScGetLivenessReward.Factory());
          protocols.Add(1310844, new society.ScKnockoutFightNotice.Factory());
          protocols.Add(1048660, new shop.ScRewardGoldSum.Factory());
          protocols.Add(1310758, new society.ScEnlargeCapacity.Factory());
          protocols.Add(1441897, new CsShoot.Factory());
          protocols.Add(1048605, new shop.ScVipLoginReward.Factory());
          protocols.Add(1310767, new society.CsEndlessRoleRank.Factory());
          protocols.Add(720897, new generial.ScMessage.Factory());
          protocols.Add(1441934, new CsFillBullet.Factory());
          protocols.Add(1310832, new society.CsLeagueCheckIn.Factory());
          protocols.Add(1048637, new shop.ScGiveTimesSync.Factory());
          protocols.Add(1310811, new society.ScLeagueTeamDetail.Factory());
          protocols.Add(1441969, new ScGunChecksum.Factory());
          protocols.Add(1310836, new society.CsLeagueWatch.Factory());
          protocols.Add(1310805, new society.ScLeagueAppoint.Factory());
          protocols.Add(1442002, new ScMonsterHide.Factory());
          protocols.Add(1245276, new fight.ScBuffList.Factory());
          protocols.Add(1442027, new ScRoundTimeChange.Factory());
          protocols.Add(1310821, new society.ScLeagueUpdateInfo.Factory());
          protocols.Add(102, new gnet.ErrorInfo.Factory());
          // user.ShowMedal at 1114119 and user.HideMedal at 1114120 occupy adjacent keys, while
          // user.AddMedal sits at 1114144, so closeness in name does not carry over to closeness
          // in id.
          protocols.Add(1114119, new user.ShowMedal.Factory());
          protocols.Add(1245187, new fight.CsJoinRoom.Factory());
          protocols.Add(1310827, new society.ScLeagueJoin.Factory());
          protocols.Add(851998, new chat.ChatMessageInTeam.Factory());
          protocols.Add(1114125, new user.CsRobotLevelResult.Factory());
          protocols.Add(1114160, new user.ScVipLoginBrd.Factory());
          protocols.Add(1310738, new society.CsQuit.Factory());
          protocols.Add(1442008, new ScEquipPosChange.Factory());
          protocols.Add(1114143, new user.ScScoreRewardInfo.Factory());
          protocols.Add(1048610, new shop.ScExchangeBrd.Factory());
          protocols.Add(1310750, new society.ScChangeNoticeRet.Factory());
          protocols.Add(1245270, new fight.CsBuyPveRewardTimes.Factory());
          protocols.Add(2752521, new chart.ScFriendRoleRankChart.Factory());
          protocols.Add(1441932, new CsPickupItem.Factory());
          protocols.Add(1310812, new society.CsLeagueFamer.Factory());
          protocols.Add(1441898, new ScShoot.Factory());
          protocols.Add(1441981, new MonsterSkillStart.Factory());
          protocols.Add(1114130, new user.ScRangeResult.Factory());
          protocols.Add(1048585, new shop.CsGemLottery.Factory());
          protocols.Add(1114153, new user.CsGetActivityNotice.Factory());
          protocols.Add(1245190, new fight.ScSyncRoomInfo.Factory());
          protocols.Add(1310754, new society.ScOnlineChatAdd.Factory());
          protocols.Add(1310766, new society.CsRequestThirdpartySocietyInfo.Factory());
          // gnet.Challenge at 101 and gnet.KeyExchange at 106 sit in the same table as every other
          // entry, so getCodec resolves them with the same single lookup and no separate path.
          protocols.Add(101, new gnet.Challenge.Factory());
          protocols.Add(917508, new friend.CsRequestRefused.Factory());
          protocols.Add(786484, new equip.ScAttachSubjoin.Factory());
          protocols.Add(1245271, new fight.ScBuyPveRewardTimes.Factory());
          protocols.Add(1310768, new society.CsEndlessFactionRank.Factory());
          protocols.Add(1310810, new society.CsLeagueTeamDetail.Factory());
          protocols.Add(851969, new chat.ChatMessage.Factory());
          protocols.Add(1441937, new ScAction.Factory());
          protocols.Add(917512, new friend.AddBlackList.Factory());
          protocols.Add(1441905, new ScManageAI.Factory());
          protocols.Add(1310731, new society.ScNewMemberJoin.Factory());
          protocols.Add(1442025, new CsGrenadeBrace.Factory());
          protocols.Add(786500, new equip.CsDestroyPart.Factory());
          protocols.Add(1310724, new society.CsJoinById.Factory());
          protocols.Add(1048632, new shop.ScGiveItem.Factory());
          protocols.Add(1048634, new shop.ScPresentList.Factory());
          protocols.Add(1114152, new user.ScActivityNoticeInfo.Factory());
          protocols.Add(1245305, new fight.ScRankDingji.Factory());
          protocols.Add(1441962, new ScBioBulletBoxDrop.Factory());
          protocols.Add(1310787, new society.CsGetEndlessFactionPageByName.Factory());
          // society.Kickout at 1310733 is distinct from fight.CsKickout at 1245204 and
          // fight.ScKickout at 1245205, and each of these names maps to exactly one key here.
          protocols.Add(1310733, new society.Kickout.Factory());
          protocols.Add(1441977, new ScPVEReliveTimes.Factory());
          protocols.Add(1245250, new fight.ScWatchRoomRes.Factory());
          protocols.Add(786497, new equip.ScAddPart.Factory());
          protocols.Add(786455, new equip.ScResearchInfo.Factory());
          protocols.Add(1310773, new society.CsClearChallengeJoin.Factory());
          protocols.Add(1310774, new society.ScClearChallengeJoinRes.Factory());
          protocols.Add(1441997, new ScGlassGrenadeBoxInfo.Factory());
          // This is the last Add. When Init reaches the end without an exception, every entry
          // above is in the dictionary and Count is above zero, so each later Init call returns at
          // the guard without touching the table. A new entry can go anywhere in the method,
          // including after this line, since placement never changes lookup results.
          protocols.Add(1245268, new fight.CsPveLotteryReward.Factory());
        }
    }
}
