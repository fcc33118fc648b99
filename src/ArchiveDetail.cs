/*
 * Fills the player profile summary from shared user state: kill statistics, player id, VIP level,
 * rank name and level, total experience and society name. `render` is not called by this component
 * itself; the owning panel calls it after `Awake` has resolved the average-kill-rate label and
 * wired the VIP button. Sections whose source data is null are skipped, so their labels keep
 * whatever text they already had.
 */
using UnityEngine;
using com.syvanex.data;
using com.syvanex.user;
using com.syvanex.fight;
using com.syvanex.io;

public class ArchiveDetail : MonoBehaviour
{
    public UILabel levelLabel;
    public UILabel levelLabel2;
    public UILabel expLabel;
    public UILabel societyLabel;
    public UILabel playerId;
    public UILabel totalKillLabel;
    public UILabel headshotsLabel;
    public UILabel killrateLabel;
    private UILabel advKillrateLabel;
    public GameObject checkVip;
    public VipLevel vipLevel;
    public GameObject video;

    public void Awake()
    {
        // This label is found by child path instead of being assigned in the inspector, so the
        // prefab must contain "Labels/AverageKillRate/KillRateVal".
        advKillrateLabel = transform.Find("Labels/AverageKillRate/KillRateVal").GetComponent<UILabel>();
        UIEventListener.Get(checkVip).onClick += OnCheckVip;
    }

    void onVideo(GameObject go)
    {
    }

    public void render()
    {
        ScFightStat stat = UserManager.fightStat;
        if (stat != null)
        {
            totalKillLabel.text = stat.killnum.ToString();
            headshotsLabel.text = stat.headshots.ToString();
            // `killrate` is a fraction scaled to a whole percent and truncated, e.g. 0.756 becomes
            // 75.
            int killrate = (int)(stat.killrate*100);
            killrateLabel.text = string.Format("{0}%", killrate );
            // A death count of zero is treated as one so the division below never divides by zero.
            int deadnum = stat.deadnum == 0 ? 1 : stat.deadnum;
            // The kill-to-death ratio as a percent is capped at the kill rate, e.g. 30 kills and
            // 10 deaths give 300, which is then shown as 75 when the kill rate is 75.
            int advKillrate = stat.killnum * 100 / deadnum;
            if (advKillrate > killrate)
                advKillrate = killrate;
            advKillrateLabel.text = string.Format("{0}%", advKillrate);
        }
        playerId.text = UserManager.userInfo.id.ToString();
        vipLevel.SetLevel(UserManager.VipStatus, false, false);

        Property pro = UserManager.userInfo.pro;
        if (pro != null)
        {
            int rank = pro.rank;
            Rank r = CsRankMgr.instance.getRank(rank);
            levelLabel.text = r.rankName;
            levelLabel2.text = string.Format("LV.{0}", rank);
            // The displayed experience adds the player's progress within the current rank to the
            // base experience that rank returns from `GetRankExp`.
            int exp = CsRankMgr.instance.GetRankExp(rank) + pro.exp;
            expLabel.text = exp.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        
        if (SocietyManager.SocietyInfo != null)
        {
            societyLabel.text = SocietyManager.SocietyInfo.name;
        }
    }

    private void OnCheckVip(GameObject go)
    {
        DialogMgr.Load("CheckVip", false);
    }
}
