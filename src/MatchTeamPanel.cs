/*
 * Team page. OnShow fills the name, score, creation time, captain and members from MatchManager.
 * While the panel is enabled, the CaptainChanged, MemberChanged and CreateInfoChanged events
 * refresh the matching parts. Member rows are padded with empty entries up to
 * MatchManager.Capacity so that free places show as empty slots. The modify and quit buttons check
 * captaincy and HasQualifier before opening a dialog or a confirm box, and a confirmed quit calls
 * MatchManager.Leave(1).
 */
using UnityEngine;
using com.syvanex.society;
using System.Collections.Generic;

public class MatchTeamPanel : MonoBehaviour
{
    public UITexture Icon;
    public UILabel Name;
    public UILabel Captain;
    public UILabel Create;
    public UILabel Score;
    public GameObject modify;
    public GameObject quit;
    public UILabel count;
    public MatchTeamMemberMgr members;

    protected void Awake()
    {
        UIEventListener.Get(modify).onClick += this.OnModify;
        UIEventListener.Get(quit).onClick += this.OnQuit;
    }

    public void OnShow()
    {
        Name.text = MatchManager.ExtendName;
        Score.text = string.Format("{0}: {1}", TextPool.GetConcept(138), MatchManager.Point);
        Create.text = MatchManager.CreatedTime;
        OnCaptainChanged();
        OnMemberChanged();
    }

    public void OnTeamInfoUpdated()
    {
        Name.text = MatchManager.ExtendName;
    }

    public void OnEnable()
    {
        MatchManager.CaptainChanged += OnCaptainChanged;
        MatchManager.MemberChanged += OnMemberChanged;
        MatchManager.CreateInfoChanged += OnTeamInfoUpdated;
    }

    protected void OnDisable()
    {
        MatchManager.CaptainChanged -= OnCaptainChanged;
        MatchManager.MemberChanged -= OnMemberChanged;
        MatchManager.CreateInfoChanged -= OnTeamInfoUpdated;
    }

    private void OnMemberChanged()
    {
        int capacity = MatchManager.Capacity;
        count.text = MatchManager.Extend_Person(MatchManager.Persons, capacity);
        List<MatchTeamMemberData> datas = new List<MatchTeamMemberData>();
        // With no Detail the list is set to empty rather than padded, so no slots show.
        if (MatchManager.Detail != null)
        {
            foreach (LeagueMemberInfo info in MatchManager.Detail.members)
            {
                datas.Add(new MatchTeamMemberData() { info = info });
            }

            // Example: 3 members and a capacity of 5 add two entries with null info, which
            // MatchTeamMemberItem draws as empty slots. A member count at or above capacity adds
            // none.
            for (int i = datas.Count; i < capacity; ++i)
            {
                datas.Add(new MatchTeamMemberData());
            }
        }

        //don't forget to sync
        members.SetDataSouce(datas);
        // The coroutine runs on this panel's MonoBehaviour, so it stops if this object is
        // deactivated.
        StartCoroutine(members.RenderTask()); 
    }

    private void OnCaptainChanged()
    {
        Captain.text = MatchManager.ExtendCaptain;
    }

    private void OnModify(GameObject go)
    {
        if (MatchManager.IsHeroCaptain)
        {
            if (MatchManager.HasQualifier)
            {
                Callboard.Show(30059);
            }
            else
            {
                DialogMgr.Load("RewriteTeamInfo");
            }
        }
        else
        {
            Callboard.Show(775);
        }
    }

    private void OnQuit(GameObject go)
    {
        // A captain may quit only when alone in the team. If other members remain, a message is
        // shown instead.
        if (MatchManager.IsHeroCaptain && MatchManager.MemberCount > 1)
        {
            Callboard.Show(764);
        }
        else if (MatchManager.HasQualifier)
        {
            Callboard.Show(30059);
        }
        else
        {
            ConfirmBox confirm = (ConfirmBox)ModalMgr.Load("ConfirmBox");
            confirm.Show(TextPool.Get(763), null, ConfirmBox.Type.YesNo);
            confirm.Done = QuitDone;
        }
    }

    private static void QuitDone(ConfirmBox.Style style)
    {
        if (style == ConfirmBox.Style.Yes)
        {
            MatchManager.Leave(1);
        }
    }
}
