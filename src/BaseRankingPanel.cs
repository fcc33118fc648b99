/*
 * Drives a paged leaderboard view that several chart panels share. Subclasses send the page
 * request in RequestRank and call FillData from their server handlers. FillData pads the list to a
 * full page, hands it to rankListMgr to render, and updates the page buttons and label. The page
 * buttons move curPage and then either request that page again or, in friend-only mode, slice the
 * cached friendRanks array locally. Subclasses set requesting when a request goes out and clear it
 * in their handlers, and several actions return early while it is set.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.chart;

public abstract class BaseRankingPanel : IToolbar
{
	/// <summary>
	/// Rows a page must show; FillData pads shorter results with blank rows up to this count.
	/// </summary>
	protected const int CountPerPage = 10;
	/// <summary>
	/// Size of one local page when RefillFriendsPage slices friendRanks, and the divisor subclasses
	/// use to count friend pages.
	/// </summary>
	protected const int pageNum = 50;

	/// <summary>
	/// Page count from the last FillData call; RefillFriendsPage passes it back unchanged.
	/// </summary>
	protected int pages;
	/// <summary>
	/// Read by the page buttons and RefillFriendsPage, which both do nothing while it is null.
	/// </summary>
	protected Ranking[] friendRanks;

	public RankingListMgr rankListMgr;

	public UIButton pageUpBtn;
	public UIButton pageDownBtn;
	public UILabel pageLabel;

	public UIImageButton friendOnlyBtn;

	/// <summary>
	/// The player's own rank; zero or less counts as unranked, and then share and find-me show
	/// Callboard message 122 instead.
	/// </summary>
	protected int myRank;
	public int totalPage;
	public int curPage;

	protected bool isFriendOnly;
	bool showMe;

	protected bool requesting;
	/// <summary>
	/// Page that holds the player's row; onFindMe jumps to it.
	/// </summary>
	protected int myPage;

	public UIButton share;

	protected abstract string getShareStr(int rank);

	protected abstract void RequestRank();

	public virtual void OnDimmerShow(bool isShow)
	{

	}

	public virtual void OnDisable()
	{
		// Resets paging and mode so the panel reopens on the first page of the full ranking rather
		// than in friend-only mode.
		requesting = false;
		isFriendOnly = false;
		friendOnlyBtn.isPressed = false;
		curPage = totalPage = 0;
		showMe = false;
	}

	void Start()
	{
		UIEventListener.Get(pageUpBtn.gameObject).onClick += onPageUp;
		UIEventListener.Get(pageDownBtn.gameObject).onClick += onPageDown;
		UIEventListener.Get(share.gameObject).onClick += onShare;
		rankListMgr.onFinishedRendered += OnRenderFinished;

		// The share button is visible only when ThirdPartyDelegate reports that sharing is
		// enabled.
		share.gameObject.SetActive(ThirdPartyDelegate.Instance.enableShare());
	}

	void onShare(GameObject go)
	{
		if (myRank <= 0)
		{
			Callboard.Show(122);
			return;
		}
		ThirdPartyDelegate.Instance.ShareScreen(getShareStr(myRank));
	}

	void OnRenderFinished()
	{
		// onFindMe sets showMe; after that page renders, the list scrolls to the player's row
		// once, and otherwise it scrolls back to the top. The loop does not break, so the last
		// isMe row wins.
		if (showMe)
		{
			for (int i = 0, imax = rankListMgr.dataArray.size; i < imax; ++i)
				if (rankListMgr.dataArray[i].isMe) rankListMgr.ScrollTo(i);
			showMe = false;
		}
		else rankListMgr.ScrollTo(0);
	}

	void onPageUp(GameObject sender)
	{
		// Returns early only when a request is pending and the list is refreshing at the same
		// time; either one alone does not block.
		if (requesting && rankListMgr.refreshing) return;

		// curPage changes before the request because RequestRank implementations send curPage as
		// the page index.
		--curPage;
		if (isFriendOnly)
		{
			if (friendRanks != null) RefillFriendsPage();
		}
		else RequestRank();
	}

	void onPageDown(GameObject sender)
	{
		if (requesting && rankListMgr.refreshing) return;

		++curPage;
		if (isFriendOnly)
		{
			if (friendRanks != null) RefillFriendsPage();
		}
		else RequestRank();
	}

	public virtual void OnShow()
	{
		RequestRank();
	}

	protected void RefreshPageInfo(int curPage, int totalPage)
	{
		// The label shows the 1-based page, clamped to totalPage. With curPage 0 of 3 it reads
		// 1/3, Up is disabled and Down is enabled. With curPage 2 of 3 it reads 3/3 and Down is
		// disabled. With totalPage 0 it reads 0/0.
		pageUpBtn.isEnabled = (curPage != 0);

		int maxDisplayPage = (curPage + 1);
		if (maxDisplayPage > totalPage) maxDisplayPage = totalPage;

		pageDownBtn.isEnabled = maxDisplayPage < totalPage;

		pageLabel.text = string.Format("{0}/{1}", maxDisplayPage, totalPage);
	}

	protected void FillData(IEnumerable<Ranking> ranks, int pages)
	{
		this.pages = pages;

		// Clears the list and stops any running render coroutine before the new data source is
		// set.
		rankListMgr.Reset(true);
		rankListMgr.StopAllCoroutines();

		int totalRanking = 0;
		List<Ranking> dataList = new List<Ranking>();
		int maxRank = 0;
		int sameCount = 0;
		// Tracks the highest rank and how many later rows tie it, so padding continues after the
		// tie. For ranks 1,2,2, maxRank is 2 and sameCount is 1, so maxRank becomes 3 and the
		// seven blank rows get ranks 4 to 10.
		foreach (var r in ranks)
		{
			totalRanking++;
			dataList.Add(r);

			if (r.rank > maxRank)
			{
				maxRank = r.rank;
				sameCount = 0;
			}
			else if (r.rank == maxRank) ++sameCount;
		}

		if (sameCount > 0) maxRank += sameCount;

		if (totalRanking < CountPerPage)
		{
			// Blank rows carry roleid -1, so onAddFriend and onCheckEquip ignore them.
			for (int i = totalRanking; i < CountPerPage; ++i)
				dataList.Add(new Ranking { rank = maxRank + 1 + (i - totalRanking), name = string.Empty, score = string.Empty, roleid = -1 });
		}

		rankListMgr.SetDataSouce(dataList);
		rankListMgr.StartCoroutine(rankListMgr.RenderTask());

		totalPage = pages;

		RefreshPageInfo(curPage, totalPage);
	}

	protected void RefillFriendsPage()
	{
		if (friendRanks == null) return;

		// curPage 1 with 70 friends gives index 50 and count 20.
		int index = curPage * pageNum;
		int count = Math.Min(pageNum, friendRanks.Length - index);
		Ranking[] currentPageRanks = new Ranking[count];
		int j = index;
		for (int i = 0; i < count; ++i)
		{
			currentPageRanks[i] = friendRanks[j];
			++j;
		}
		FillData(currentPageRanks, pages);
	}

	protected void onOnlyFriend()
	{
		if (requesting) return;

		// Toggles the mode and asks again; subclasses send page -1 while friend-only is on.
		isFriendOnly = !isFriendOnly;
		friendOnlyBtn.isPressed = isFriendOnly;
		RequestRank();
	}

	public void onAddFriend()
	{
		if (rankListMgr.selectedData == null) return;

		int roleid = rankListMgr.selectedData.roleid;
		if (roleid < 0) return;
		else
		{
			// Callboard notice 32 appears when the selected role is already a friend.
			if (FriendManager.isFriend(roleid)) Callboard.Show(32);
		}
		FriendManager.Request(roleid);
	}

	public void onCheckEquip()
	{
		if (rankListMgr.selectedData == null) return;

		int roleid = rankListMgr.selectedData.roleid;
		if (roleid < 0) return;
		ViewManager.View(roleid);
	}

	// << jump to the first page
	public void onCheckTop()
	{
		if (requesting) return;

		curPage = 0;
		if (isFriendOnly == false) RequestRank();
		else RefillFriendsPage();
	}

	public void onFindMe()
	{
		if (isFriendOnly) return;
		if (requesting) return;

		if (myRank <= 0)
		{
			Callboard.Show(122);
			return;
		}

		// Jumps to the page that holds the player; OnRenderFinished reads showMe when a page
		// renders.
		curPage = myPage;
		RequestRank();
		showMe = true;
	}

	public override void OnPressed(GameObject sender)
	{
		UIImageButton ib = sender.GetComponent<UIImageButton>();
		// Runs OnAction only when the image button is not left pressed after the press.
		if (ib.isPressed == false)
		{
			OnAction(sender);
		}
	}

}
