/*
 * List row for one team entry. RenderTask shows the team name, and the check button asks
 * MatchManager to show that team's members by season and rank.
 */
using System.Collections;
using UnityEngine;

public class MatchEnterItemData
{
	public int season;
	public int rank;
	public string name;
}

public class MatchEnterItem : BaseListItem<MatchEnterItemData>
{
	public UILabel title;
	public GameObject check;

	public override void Awake() {
		base.Awake();
		UIEventListener.Get(check).onClick += OnCheck;
	}

	protected override IEnumerator RenderTask() {
		title.text = data.name;
		yield break;
	}

	void OnCheck(GameObject go) {
		MatchManager.ViewTeamMember(data.season, data.rank);
	}
}
