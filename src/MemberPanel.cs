/*
 * Paged clan member list with sort buttons, previous/next paging and a "view selected member"
 * button. Each sort button stores a sort code, resets to page 0 and requests that page.
 * MemberPageChanged redraws only when the reply matches the current page and sort. Duty, society
 * and kick-out events redraw the current page without scrolling it. CaptainMemberPanel adds
 * appoint, change captain and kick-out actions. Selecting a member enables those actions according
 * to whether the viewer owns the society and whether the selected member is the viewer or the
 * owner. Each action asks for confirmation before contacting the server.
 */
using com.syvanex.society;

public class BaseMemberPanel : ClanPanel
{
    public UnityEngine.GameObject btnJob,btnRank,btnActivity,btnJoinDate,btnMedal,btnRecent;
    public UIImageButton prev,next;
    public UIButton check;
    public UILabel pageInfo;
    public ClanMemberList memberList;

    /// <summary>
    /// Sort code sent with page requests; the handlers use 2 for job, 0 for rank, 1 for activity, 5
    /// for join date, 3 for medal and 4 for recent.
    /// </summary>
    int rankType = 2;
    /// <summary>
    /// 0-based page index of the requested member page.
    /// </summary>
    int curPage;

    #region unity callbacks
	
    public virtual void Awake()
    {
        UIEventListener.Get(btnJob).onClick += OnJob;
        UIEventListener.Get(btnRank).onClick += OnRank;
        UIEventListener.Get(btnActivity).onClick += OnActivity;
        UIEventListener.Get(btnJoinDate).onClick += OnJoinDate;
        UIEventListener.Get(btnMedal).onClick += OnMedal;
        UIEventListener.Get(btnRecent).onClick += OnRecent;
        UIEventListener.Get(prev.gameObject).onClick += OnPrev;
        UIEventListener.Get(next.gameObject).onClick += OnNext;
        UIEventListener.Get(check.gameObject).onClick += OnCheck;

        memberList.onItemSelected += OnMemberSelected;
    }

    public virtual void OnEnable()
    {
        // Each enable starts again from the job sort on page 0.
        Sort(2);
        SocietyManager.MemberPageChanged += OnPageChanged;
        SocietyManager.DutyChanged += OnInfoChanged;
        SocietyManager.onSocietyChanged += OnInfoChanged;
        SocietyManager.onKickout += OnInfoChanged;
    }

    public virtual void OnDisable()
    {
        SocietyManager.MemberPageChanged -= OnPageChanged;
        SocietyManager.DutyChanged -= OnInfoChanged;
        SocietyManager.onSocietyChanged -= OnInfoChanged;
        SocietyManager.onKickout -= OnInfoChanged;
    }


    #endregion
    void OnPageChanged()
    {
        // Replies for a different page or sort are dropped, so a slow reply cannot overwrite the
        // current view.
        if (SocietyManager.MemberPageIndex == curPage && SocietyManager.MemberRankType == rankType)
        {
            UpdatePage();
        }
    }

    void OnInfoChanged()
    {
        UpdatePage(false);
    }

    protected virtual void OnMemberSelected(BaseListItem<SocietyRoleInfo> item)
    {
        // The view button works only for a selected member who is not the viewer.
        check.isEnabled = item != null && !UserManager.isOwner(item.data.roleid);
    }

    #region 菜单功能
    void OnJob(UnityEngine.GameObject go)
    {
        Sort(2);
    }

    void OnRank(UnityEngine.GameObject go)
    {
        Sort(0);
    }

    void OnActivity(UnityEngine.GameObject go)
    {
        Sort(1);
    }

    void OnJoinDate(UnityEngine.GameObject go)
    {
        Sort(5);
    }

    void OnMedal(UnityEngine.GameObject go)
    {
        Sort(3);
    }

    void OnRecent(UnityEngine.GameObject go)
    {
        Sort(4);
    }
    #endregion

    void OnPrev(UnityEngine.GameObject go)
    {
        // No bounds check is made here; UpdateTab disables prev at page 0 and next on the last
        // page.
        curPage--;
        RequestPage();
    }

    void OnNext(UnityEngine.GameObject go)
    {
        curPage++;
        RequestPage();
    }

    void OnCheck(UnityEngine.GameObject go)
    {
        if (memberList.selectedItem != null)
        {
            ViewManager.View(memberList.selectedItem.data.roleid);
        }
    }

    void RequestPage()
    {
        // The buttons and label are refreshed from the current local page before the reply
        // arrives.
        UpdateTab();
        SocietyManager.RequestPageMember(curPage,rankType);
    }

    void UpdateTab()
    {
        prev.isEnabled = curPage > 0;
        // Next needs another page after the current one; e.g. with 3 pages, next is enabled on
        // index 0 and 1 and disabled on index 2.
        next.isEnabled = SocietyManager.MemberPageTotal > 1 && curPage < SocietyManager.MemberPageTotal - 1;
        pageInfo.text = string.Format("{0}/{1}", curPage + 1, SocietyManager.MemberPageTotal);
    }

    void UpdatePage(bool scrollHead=true)
    {
        UpdateTab();

        var page = SocietyManager.MemberPage;

        memberList.SetDataSouce(page);
        
        StartCoroutine(memberList.RenderTask());

        // A new page scrolls to the top; refreshes caused by info events keep the scroll position.
        if (scrollHead)
            memberList.ScrollTo(0);
    }

    void Sort(int type)
    {
        // Any sort change starts again from the first page.
        rankType = type;
        curPage = 0;
        RequestPage();
    }

}

public class CaptainMemberPanel : BaseMemberPanel
{
    public UIButton appoint;
    public UIButton changeCaptain;
    public UIButton kickout;

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(appoint.gameObject).onClick += OnAppoint;
        UIEventListener.Get(changeCaptain.gameObject).onClick += OnCaptain;
        UIEventListener.Get(kickout.gameObject).onClick += OnKickout;

        memberList.onItemSelected += OnMemberSelected;
    }

    /// <summary>
    /// The selected member's data, or null when nothing is selected.
    /// </summary>
    SocietyRoleInfo SelectedData
    {
        get
        {
            return memberList.selectedItem != null ? memberList.selectedItem.data : null;
        }
    }

    protected override void OnMemberSelected(BaseListItem<SocietyRoleInfo> item)
    {
        base.OnMemberSelected(item);
        Filter(item.data.roleid);
    }

    void Filter(int roleid)
    {
        var isMe = UserManager.isOwner(roleid);
        // The viewer is the captain when they own the society.
        var isCaptain = UserManager.isOwner(SocietyManager.SocietyInfo.owner);

        // Only the captain can appoint or hand over leadership, and never to themselves.
        appoint.isEnabled = isCaptain && !isMe;
        changeCaptain.isEnabled = isCaptain && !isMe;
        // Kicking is enabled for anyone other than the viewer and the owner.
        kickout.isEnabled = !isMe && !(SocietyManager.SocietyInfo.owner == roleid);
    }

    void OnAppoint(UnityEngine.GameObject go)
    {
        var data = SelectedData;

        if (data != null)
        {
            // The target role id is passed through a static field before the appoint dialog loads.
            JobAppointDlg.RoleId = data.roleid;
            DialogMgr.Load("AppointJobs", false);
        }
    }

    void OnCaptain(UnityEngine.GameObject go)
    {
        var data = SelectedData;

        if (data != null)
        {
            var confirm = ModalMgr.Load("ConfirmBox", false) as ConfirmBox;
            confirm.Show(TextPool.Get(542,data.name ),null,ConfirmBox.Type.YesNo);
            confirm.Done = CaptainDone;
        }
    }

    void OnKickout(UnityEngine.GameObject go)
    {
        var data = SelectedData;

        if (data != null)
        {
            var confirm = ModalMgr.Load("ConfirmBox", false) as ConfirmBox;
            confirm.Show(TextPool.Get(543,data.name), null, ConfirmBox.Type.YesNo);
            confirm.Done = KickoutDone;
        }
    }

    void CaptainDone(ConfirmBox.Style style)
    {
        if (style == ConfirmBox.Style.Yes)
        {
            // The selection is read again at confirm time, so the action applies to whatever is
            // selected then.
            var data = SelectedData;
            if (data != null)
            {
                // SignDuty is called with duty value 0 to hand over leadership.
                SocietyManager.SignDuty(data.roleid,0);
            }
        }
    }

    void KickoutDone(ConfirmBox.Style style)
    {
        if (style == ConfirmBox.Style.Yes)
        {
            var data = SelectedData;
            if(data != null)
            {
                SocietyManager.Kickout(data.roleid,data.name);
            }
        }
    }
    
}
