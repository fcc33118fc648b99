/*
 * Drives the match home panel from MatchManager state. OnShow picks the team or no-team view,
 * fills in the team name, status text and points, then chooses which of the pre-match, qualifier
 * and final-stage sections is active. While the panel is enabled, MatchManager's detail, member,
 * state and league-status events redraw it. OnSignChanged shows at most one of the sign-up,
 * candidate and invite buttons, and the button handlers route to MatchManager calls, other forms
 * or notice messages.
 */
using System;
using UnityEngine;

public class HomePanel : MonoBehaviour {

	public GameObject nonTeam;
    public GameObject ownTeam;
    public GameObject preMatch;
    public GameObject qualify;
    public GameObject finalStage;
    public GameObject create;
    public GameObject recommend;
    public GameObject teamRule;
    public UILabel teamName;
    public UILabel teamState;
    public UILabel integral;
    public UILabel tip;
    public GameObject signUp;
    private UILabel signupLabel;
    public GameObject candicate;
    public GameObject invite;
    public MatchMembers members;

    protected void Awake()
    {
        UIEventListener.Get(create).onClick += OnCreate;
        UIEventListener.Get(recommend).onClick += OnRecommend;
        UIEventListener.Get(teamRule).onClick += OnTeamRule;
        UIEventListener.Get(signUp).onClick += OnSignUp;
        UIEventListener.Get(candicate).onClick += OnCandicate;
        UIEventListener.Get(invite).onClick += OnInvite;

        // Takes the first label under the sign-up button, inactive ones included, so its text can
        // switch between the two sign-up captions.
        signupLabel = signUp.GetComponentsInChildren<UILabel>(true)[0];
    }

    protected void OnEnable()
    {
        // Detail and league-status events both reach OnShow through OnDetailChanged, while
        // StateChanged calls OnShow directly.
        MatchManager.DetailChanged += OnDetailChanged;
        MatchManager.MemberChanged += OnMemberChanged;
        MatchManager.StateChanged += OnShow;
        MatchManager.LeagueStatusNotify += OnDetailChanged;
        
        // 初始化，避免界面闪现
        signUp.SetActive(false);
        candicate.SetActive(false);
        invite.SetActive(false);
    }

    protected void OnDisable()
    {
        // Removes exactly the four handlers added in OnEnable, so the static events stop calling
        // into a disabled panel.
        MatchManager.DetailChanged -= OnDetailChanged;
        MatchManager.MemberChanged -= OnMemberChanged;
        MatchManager.StateChanged -= OnShow;
        MatchManager.LeagueStatusNotify -= OnDetailChanged;
    }

    public void OnShow()
    {
        // 加载
        bool isJoined = MatchManager.IsJoined;
        
        nonTeam.SetActive(!isJoined);
        ownTeam.SetActive(isJoined);

        if (isJoined) {
            teamName.text = MatchManager.ExtendName;

            int sn = MatchManager.LeagueStatus.curstatus;
            if (MatchManager.Detail != null) {
                // Covers curstatus -1, -2 and -3. In that range the text depends on whether a
                // qualifier exists, with leftfightnum filled into the qualifier message.
                if (sn < 0 && sn > -4) {
                    if (MatchManager.HasQualifier) {
                        teamState.text = TextPool.Get(30057, MatchManager.Detail.leftfightnum);
                    } else {
                        teamState.text = TextPool.Get(30058);
                    }
                } else {
                    // A teamstatus other than 6, 5 or 4 leaves teamState holding its previous
                    // text.
                    switch (MatchManager.Detail.teamstatus) {
                        case 6:
                            teamState.text = MatchManager.Detail.knockoutstatus == 3 ? TextPool.Get(30076) : TextPool.Get(30072);
                            break;
                        case 5:
                            teamState.text = TextPool.Get(30071);
                            break;
                        case 4:
                            switch (MatchManager.CurStatus) {
                                case 16:
                                    teamState.text = TextPool.Get(30073);
                                    break;
                                case 1:
                                    teamState.text = TextPool.Get(30075);
                                    break;
                                case -4:
                                    teamState.text = TextPool.Get(30088);
                                    break;
                                default:
                                    // The shift doubles the current status before formatting, e.g.
                                    // a CurStatus of 3 passes 6.
                                    teamState.text = TextPool.Get(30074, MatchManager.CurStatus << 1);
                                    break;
                            }
                            break;
                    }
                }
            } else {
                teamState.text = string.Empty;
            }
            integral.text = string.Format("{0}: {1}", TextPool.GetConcept(138), MatchManager.Point);

            OnMemberChanged();
        }

        // 报名和积分赛
        OnSignChanged();
        // hasSign is true when issign equals 0, and it decides the -3 and -1 cases below.
        bool hasSign = MatchManager.Detail != null && MatchManager.Detail.issign == 0;
        // Season 0 shows the pre-match section whatever curstatus holds.
        if (MatchManager.Season == 0) {
            preMatch.SetActive(true);
            qualify.SetActive(false);
            finalStage.SetActive(false);
        } else {
            int state = MatchManager.LeagueStatus.curstatus;
            // Trace: curstatus 0 or -2 shows qualify, and -4 shows pre-match. -1 or -3 shows
            // qualify only with hasSign. Any other value, such as 2, shows the final stage.
            switch (state) {
                case -2:
                case 0:
                    preMatch.SetActive(false);
                    qualify.SetActive(true);
                    finalStage.SetActive(false);
                    break;
                case -4:
                    preMatch.SetActive(true);
                    qualify.SetActive(false);
                    finalStage.SetActive(false);
                    break;
                case -3:
                case -1:
                    if (hasSign) {
                        preMatch.SetActive(false);
                        qualify.SetActive(true);
                        finalStage.SetActive(false);
                    } else {
                        preMatch.SetActive(true);
                        qualify.SetActive(false);
                        finalStage.SetActive(false);
                    }
                    break;
                default:
                    preMatch.SetActive(false);
                    qualify.SetActive(false);
                    finalStage.SetActive(true);
                    break;
            }
        }
    }

    /// <summary>
    /// 领队相关按钮逻辑
    /// </summary>
    private void OnSignChanged()
    {
        // 看那个按钮显示，就从那个处理
        if (MatchManager.StillFighting) {
            // The checks run in priority order, so StillFighting wins over a candidate and over
            // empty seats, and at most one of the three buttons ends up active.
            if (MatchManager.HasSign) {
                // Once a sign-up has been made, the caption switches, and OnSignUp then enters the
                // league room instead of signing.
                signupLabel.text = TextPool.Get(30083);
            } else {
                signupLabel.text = TextPool.Get(30082);
            }

            signUp.SetActive(true);
            candicate.SetActive(false);
            invite.SetActive(false);
        } else if (MatchManager.HasCandidate) {
            signUp.SetActive(false);
            candicate.SetActive(true);
            invite.SetActive(false);
        } else if (MatchManager.HasEmptySeat && (MatchManager.Detail.issign == 1 || MatchManager.LeagueStatus.curstatus == -4)) {
            signUp.SetActive(false);
            candicate.SetActive(false);
            invite.SetActive(true);
        } else {
            signUp.SetActive(false);
            candicate.SetActive(false);
            invite.SetActive(false);
        }
    }

    /// <summary>
    /// Renders Detail members into slots in list order. Once the last slot is filled, the method
    /// returns; otherwise the remaining slots are cleared and the buttons are reevaluated.
    /// </summary>
    private void OnMemberChanged()
    {
        int i = 0;

        if (MatchManager.Detail != null) {
            foreach (com.syvanex.society.LeagueMemberInfo info in MatchManager.Detail.members) {
                members.members[i++].Render(info);
                // i reaching Length means every slot is used, e.g. with 5 slots the return happens
                // right after the fifth render.
                if (i > members.members.Length - 1) {
                    return;
                }
            }
        }

        while (i < members.members.Length) {
            members.members[i++].Clear();
        }

        OnSignChanged();
    }

    private void OnCreate(GameObject go)
    {
        MatchManager.InitCreate();
        FormMgr.Load("CreateMatchTeam");
    }

    private void OnRecommend(GameObject go)
    {
        DialogMgr.Load("MatchTeamRecommend");
    }

    private void OnTeamRule(GameObject go)
    {
        HelpDialog.Help(HelpDialog.Type.MatchTeamRule);
    }

    private void OnSignUp(GameObject go)
    {
        if (MatchManager.HasSign) {
            MatchManager.EnterLeagueRoom();
        } else {
            // Sign-up needs at least 4 members. With 3, the notice shows and nothing is sent.
            if (MatchManager.MemberCount < 4) {
                Callboard.Show(778);
                return;
            }

            MatchManager.Sign();
        }
    }

    private void OnCandicate(GameObject go)
    {
        // Only the captain may open the candidate form; anyone else gets a notice.
        if (MatchManager.CaptainId != UserManager.GetUserId()) {
            Callboard.Show(30086);
            return;
        }
        
        FormMgr.Load("MatchCandidate");
    }

    private void OnInvite(GameObject go)
    {
        if (MatchManager.HasQualifier) {
            Callboard.Show(30059);
        } else if (MatchManager.IsHeroCaptain) {
            GiftPersonDialog.Show(GiftPersonDialog.Style.Invite_Match_Team);
        } else {
            Callboard.Show(30064);
        }
    }

    private void OnDetailChanged()
    {
        OnShow();
    }
}
