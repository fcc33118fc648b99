/*
 * One slot of the team member list. A slot with null info shows the empty state, and clicking it
 * lets the captain open GiftPersonDialog in its Invite_Match_Team style. A filled slot shows the
 * name, the level, the captain mark, and head and rank icons loaded in turn through the current
 * window's AssetLoader. Remove and appoint appear only when the local user is captain and the row
 * belongs to someone else, and both need Yes in a ConfirmBox before calling MatchManager. Invite,
 * remove and appoint are refused with a message while MatchManager.HasQualifier is true.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.society;

public class MatchTeamMemberData
{
    public LeagueMemberInfo info;
}

public class MatchTeamMemberItem : BaseListItem<MatchTeamMemberData>
{
    public GameObject empty;
    public GameObject player;
    public UITexture head;
    public UITexture rank;
    public UILabel level;
    public UILabel Name;
    public GameObject Captain;
    public GameObject check;
    public GameObject remove;
    public GameObject appoint;

    public override void Awake()
    {
        base.Awake();
        // Hidden until RenderTask decides whether the local user may act on this row.
        remove.SetActive(false);
        appoint.SetActive(false);
        UIEventListener.Get(empty).onClick += this.OnEmpty;
        UIEventListener.Get(check).onClick += this.OnCheck;
        UIEventListener.Get(remove).onClick += this.OnRemove;
        UIEventListener.Get(appoint).onClick += this.OnAppoint;
    }

    protected override IEnumerator RenderTask()
    {
        if (data.info == null)
        {
            Clear();
            yield break;
        }

        empty.SetActive(false);
        player.SetActive(true);

        Name.text = data.info.name;
        // The level label shows info.rank, the same value that picks the rank icon.
        level.text = string.Format("LV.{0}", data.info.rank);
        // The local user's own row is tinted Colors.Hero; all other rows are white.
        Name.color = UserManager.isOwner(data.info.id) ? Colors.Hero : Color.white;

        int captainId = MatchManager.CaptainId;
        bool isHeroCaptain = UserManager.GetUserId() == captainId;
        bool isThisPlayerCaptain = data.info.id == captainId;
        Captain.gameObject.SetActive(isThisPlayerCaptain);
        // Example: captain id 42 and local user 42. Other players' rows show both buttons, while
        // the captain's own row hides them and shows the Captain mark.
        if (isHeroCaptain && !isThisPlayerCaptain)
        {
            remove.SetActive(true);
            appoint.SetActive(true);
        }
        else
        {
            remove.SetActive(false);
            appoint.SetActive(false);
        }

        string path = CsUserLogoMgr.instance.GetIconPath(data.info.icon);
        AssetLoader loader = WindowMgr.current.loader;
        // The head icon loads before the rank icon, and each texture is fetched with
        // AssetLoader.getResource only after its load has been awaited.
        yield return loader.Load(path, true, true);
        head.mainTexture = AssetLoader.getResource<Texture2D>(path);

        path = CsRankMgr.instance.getRankIconPath(data.info.rank);
        yield return loader.Load(path, true, true);
        rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    private void Clear()
    {
        empty.SetActive(true);
        player.SetActive(false);
        // Textures are dropped so that an emptied slot does not keep a former member's icons.
        head.mainTexture = null;
        rank.mainTexture = null;
    }

    private void OnEmpty(GameObject go)
    {
        if (MatchManager.IsHeroCaptain)
        {
            if (MatchManager.HasQualifier)
            {
                Callboard.Show(30059);
            }
            else
            {
                GiftPersonDialog.Show(GiftPersonDialog.Style.Invite_Match_Team);
            }
        }
        else
        {
            Callboard.Show(30064);
        }
    }

    private void OnCheck(GameObject go)
    {
        ViewManager.View(data.info.id);
    }

    private void OnRemove(GameObject go)
    {
        if (MatchManager.HasQualifier)
        {
            Callboard.Show(30059);
            return;
        }

        ConfirmBox confirm = (ConfirmBox)ModalMgr.Load("ConfirmBox");
        confirm.Show(TextPool.Get(771, data.info.name), null, ConfirmBox.Type.YesNo);
        confirm.Done = OnRemoveDone;
    }

    private void OnRemoveDone(ConfirmBox.Style style)
    {
        if (style == ConfirmBox.Style.Yes)
        {
            MatchManager.Kickout(1, data.info.id);
        }
    }

    private void OnAppoint(GameObject go)
    {
        if (MatchManager.HasQualifier)
        {
            Callboard.Show(30059);
            return;
        }

        ConfirmBox confirm = (ConfirmBox)ModalMgr.Load("ConfirmBox");
        confirm.Show(TextPool.Get(772, data.info.name), null, ConfirmBox.Type.YesNo);
        confirm.Done = OnAppointDone;
    }

    private void OnAppointDone(ConfirmBox.Style style)
    {
        if (style == ConfirmBox.Style.Yes)
        {
            MatchManager.Appoint(data.info.id);
        }
    }
}
