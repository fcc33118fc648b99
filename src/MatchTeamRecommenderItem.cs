/*
 * Converts recommended teams into list data and draws them. The reason text depends on whether
 * FriendManager knows the recommending id. Apply shows a message and calls MatchManager.Join with
 * the team id.
 */
using UnityEngine;
using System.Collections;

public class MatchTeamRecommenderData
{
    public int teamid;
    public string name;
    public string captain;
    public int person;
    public int resonid;

    public static MatchTeamRecommenderData From(int friendID, com.syvanex.society.LeagueChartSimpleInfo info)
    {
        MatchTeamRecommenderData data = new MatchTeamRecommenderData
        {
            teamid = info.id,
            name = info.name,
            captain = info.captain,    
            resonid = FriendManager.getFriend(friendID) == null ? 30048 : 30047
        };

        return data;
    }
}

public class MatchTeamRecommenderItem : BaseListItem<MatchTeamRecommenderData>
{
    public UILabel Name;
    public UILabel Captain;
    public UILabel Reason;
    public UILabel Person;
    public GameObject apply;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(apply).onClick += this.OnApply;
    }

    protected override IEnumerator RenderTask()
    {
        Name.text = MatchManager.Extend_Name(data.name);
        Captain.text = MatchManager.Extend_Captain(data.captain);
        Person.text = MatchManager.Extend_Person(data.person);
        Reason.text = TextPool.Get(data.resonid);
        yield break;
    }

    private void OnApply(GameObject go)
    {
        // The message is shown before the join request is sent, whatever the request's outcome.
        Callboard.Show(30046);
        MatchManager.Join(data.teamid);
    }
}
