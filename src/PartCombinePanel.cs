/*
 * Shows the parts-combine leaderboard through BaseRankingPanel's paging. Server packets arrive in
 * static OnProcess handlers that forward to s_instance, which OnEnable sets and OnDisable clears;
 * the handlers do nothing while it is null. RequestRank asks for a list page and, on the first
 * page, also for the player's own entry by name. marshal and unmarshal keep the inspector
 * references in a ResourceHolder and write totalPage then curPage, so both must keep the same
 * order.
 */
using UnityEngine;
using com.syvanex.equip;
using com.syvanex.io;


public class PartCombinePanel : BaseRankingPanel, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126
{
	public const int MarshalId = 48;

	static PartCombinePanel s_instance;

	public UILabel userName;
	public UILabel userRank;
	public UILabel weapons;
	public UILabel enhances;

	protected override string getShareStr(int rank)
	{
		return TextPool.Get(208, TextPool.GetConcept(170), rank);
	}

	protected override void RequestRank()
	{
		requesting = true;
		GsServer.Instance.Send(new CsPartsCombineChartList(isFriendOnly ? -1 : curPage));

		if (curPage == 0)
		{
			GsServer.Instance.Send(new CsPartsCombineChartPageByName(UserManager.userInfo.pro.name));
		}
	}

	public static void OnProcess(ScPartsCombineChartList p)
	{
		if (s_instance == null) return;

		s_instance.requesting = false;

		// Updates the enhance label from any list containing the player, before the page check, so
		// this runs even for pages that are then dropped.
		foreach (PartsCombineChartSimpleInfo psc in p.combinelist)
		{
			if (psc.id == UserManager.userInfo.id)
			{
				s_instance.enhances.text = TextPool.Get(852, psc.score);
			}
		}
		if (s_instance.curPage != p.pageindex || s_instance.isFriendOnly) return;

		Ranking[] ks = new Ranking[p.combinelist.Count];
		int ki = 0;
		int userid = UserManager.GetUserId();

		foreach (var k in p.combinelist)
		{
			// Rank is derived from 20 rows per page: entry index 2 on page 2 gives 2*20+2+1 = 43.
			ks[ki] = new Ranking
			{
				rank = p.pageindex * 20 + ki + 1,
				name = k.name,
				score = k.score.ToString(),
				roleid = k.id,
				isMe = (k.id == userid)
			};
			ki += 1;
		}

		s_instance.FillData(ks, p.totalpage);
	}

	public static void OnProcess(ScPartsCombineChartNotFing p)
	{
		if (s_instance == null) return;

		// When the player is not found, the enhance label shows "-".
		s_instance.enhances.text = TextPool.Get(852, "-");
	}

	public static void OnProcess(ScPartsCombineChartInfo p)
	{
		if (s_instance == null) return;

		s_instance.myPage = p.mypage;
		s_instance.myRank = p.myrank;
		s_instance.userName.text = UserManager.userInfo.pro.name;
		// Ranks of zero or less are displayed as "-".
		s_instance.userRank.text = TextPool.Get(177, s_instance.myRank > 0 ? (p.myrank).ToString() : "-" );
		s_instance.weapons.text = TextPool.Get(430, DepotManager.GunCount);
	}

	public void OnEnable()
	{
		s_instance = this;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		s_instance = null;
	}

	public OctetsStream marshal(OctetsStream os)
	{
		ResourceHolder holder = GetComponent<ResourceHolder>();
		if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();
		int index = 0;
		// Ten slots, one per reference below; unmarshal casts them back by the same index, so
		// adding a reference means changing both lists and the array size.
		holder.holdedResource = new Object[10];
		holder.holdedResource[index++] = rankListMgr;
		holder.holdedResource[index++] = pageUpBtn;
		holder.holdedResource[index++] = pageDownBtn;
		holder.holdedResource[index++] = pageLabel;
		holder.holdedResource[index++] = friendOnlyBtn;
		holder.holdedResource[index++] = share;
		holder.holdedResource[index++] = userName;
		holder.holdedResource[index++] = userRank;
		holder.holdedResource[index++] = weapons;
		holder.holdedResource[index++] = enhances;
		// Only the two page counters go into the stream, and unmarshal reads them back in this
		// order.
		os.marshal(totalPage);
		os.marshal(curPage);
		return os;
	}

	public OctetsStream unmarshal(OctetsStream os)
	{
		ResourceHolder holder = GetComponent<ResourceHolder>();
		// Without a holder, nothing is restored and the stream is returned unread.
		if (holder == null) return os;

		int index = 0;
		rankListMgr = (RankingListMgr)holder.holdedResource[index++];
		pageUpBtn = (UIButton)holder.holdedResource[index++];
		pageDownBtn = (UIButton)holder.holdedResource[index++];
		pageLabel = (UILabel)holder.holdedResource[index++];
		friendOnlyBtn = (UIImageButton)holder.holdedResource[index++];
		share = (UIButton)holder.holdedResource[index++];
		userName = (UILabel)holder.holdedResource[index++];
		userRank = (UILabel)holder.holdedResource[index++];
		weapons = (UILabel)holder.holdedResource[index++];
		enhances = (UILabel)holder.holdedResource[index++];
		totalPage = os.unmarshal_int();
		curPage = os.unmarshal_int();
		return os;
	}
}
