/*
 * Shows the player's ranked-match record: match and win counts, rank points, the tier for those
 * points with its icon and name, progress toward the next tier, and medal counts by type. The
 * history button and progress label are found by child path in `Awake`, and both are optional. The
 * tier icon loads through a callback, so it can appear after `Render` has finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.user;

public class TierPanel : TPanel
{
    public UILabel rankNumLabel;
    public UILabel roomnumLabel;
    public UILabel maxRank;
    public UILabel goldenLabel;
    public UILabel silverLabel;
    public UILabel copperLabel;
    public UITexture texture;
    public UILabel score;
    public GameObject history;
    private UILabel prog;

    public void Awake()
    {
        texture.cachedTransform.localPosition = new Vector3(0, 0, -2);
        // A child named "History" takes precedence over any inspector assignment.
        Transform his = transform.FindChild("History");
        if (his != null)
        {
            history = his.gameObject;
        }

        if (history != null)
        {
            UIEventListener.Get(history).onClick += OnHistory;
        }

        Transform pr = transform.Find("Achieve/Process");
        if (pr != null)
        {
            prog = pr.GetComponent<UILabel>();
        }
    }

    public override IEnumerator Render()
    {
        if (prog != null)
        {
            // Progress is cleared first so an earlier value does not remain when there are no
            // statistics or no higher tier.
            prog.text = string.Empty;
        }

        var stat = UserManager.fightStat;
        if (stat != null)
        {
            rankNumLabel.text = stat.ranknum.ToString();
            roomnumLabel.text = stat.rankwin.ToString();

            maxRank.text = stat.rankpoint.ToString();
            Tier tier = GameData.instance.GetTierByScore(stat.rankpoint);
            // The callback sets the texture after the load completes; the coroutine does not wait
            // for it.
            WindowMgr.current.loader.Load(GameData.instance.GetTierPath(tier),
                item => texture.mainTexture = item.getResource<Texture2D>(), true, null);
            score.text = tier.name;
            if (prog != null)
            {
                int next = GameData.instance.GetTierScore(tier.id + 1);
                // Progress is shown only when the next tier needs more points, e.g. tier score
                // 1000, next 1500 and 1200 points give "200 / 500".
                if (next > tier.score)
                {
                    prog.text = (stat.rankpoint - tier.score) + " / " + (next - tier.score);
                }
            }
        }

        var pro = UserManager.userInfo.pro;
        // Without profile data, the counts come from a default-constructed `MetalCount` instead of
        // the profile's medals.
        var medals = pro == null ? new MetalCount() : UserManager.GetMetalCount(pro.medals);

        goldenLabel.text = medals.gold.ToString(System.Globalization.CultureInfo.InvariantCulture);
        silverLabel.text = medals.silver.ToString(System.Globalization.CultureInfo.InvariantCulture);
        copperLabel.text = medals.tong.ToString(System.Globalization.CultureInfo.InvariantCulture);
        yield break;
    }

    private void OnHistory(GameObject go)
    {
        DialogMgr.Load("HistoryTier", false);
    }
}
