/*
 * Renders one member row from a SocietyRoleInfo in a single step, and tints every label with
 * MySelf for the current player's row and Common otherwise.
 */
using System;
using System.Collections;
using System.Globalization;
using com.syvanex.society;
using UnityEngine;

/// <summary>
/// 
/// 家族成员Item列表
/// 
/// </summary>
public class ClanMemeberListItem : BaseListItem<SocietyRoleInfo>
{
    public UILabel Name;            //名称

    public UILabel Job;             //职务

    public UILabel Rank;            //等级

    public UILabel Activity;        //活跃度

    public UILabel JoinDate;        //入会日期

    public UILabel Medal;           //徽章

    public UILabel Recent;          //最近上线

    public static readonly Color Common = new Color(180f / 255f, 200f / 255f, 220f / 255f);

    public static readonly Color MySelf = new Color(200f / 255f, 160f / 255f, 100f / 255f);

    protected override IEnumerator RenderTask()
    {
        Name.text = data.name;
        // The job value offsets the concept id, e.g. job 2 reads concept 42.
        Job.text = TextPool.GetConcept(40 + data.job);
        Rank.text = string.Format("LV.{0}", data.cachelevel);
        Activity.text = data.contripoint.ToString(CultureInfo.InvariantCulture);
        // Despite its name, this label holds the VIP level.
        JoinDate.text = string.Format("VIP.{0}", data.viplevel);
        Medal.text = data.rankwins.ToString(CultureInfo.InvariantCulture);

        string state = TextPool.Get(107);
        // A zero time keeps text 107; a negative elapsed span, where the server time is ahead of
        // the local clock, gives 108; otherwise text 488 wraps the formatted elapsed seconds, e.g.
        // 3600.
        if (data.lastonlinetime != 0)
        {
            DateTime date = CalendarUtil.timeToServer(data.lastonlinetime);
            TimeSpan ts = DateTime.Now - date;
            int elapse = (int)ts.TotalSeconds;
            if (elapse < 0)
            {
                state = TextPool.Get(108);
            }
            else
            {
                state = TextPool.Get(488, ActivityManager.FormatRemaineTime(elapse));//格式化时间
            }
        }

        Recent.text = state;

        Color col = UserManager.isOwner(data.roleid) ? MySelf : Common;
        Name.color = Job.color = Rank.color = Activity.color = JoinDate.color = Medal.color = Recent.color = col;//当前玩家自己的行使用特殊颜色
        yield break;
    }
}
