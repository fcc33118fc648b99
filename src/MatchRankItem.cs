/*
 * Data record and list row for a team ranking. RenderTask writes the rank, name, captain and
 * score, with the score formatted through Formatter.ToMiriade.
 */
using System.Collections;
using UnityEngine;

public class MatchRankItemData
{
	public int rank;
	public int teamid;
	public string name;
	public string captain;
	public int score;
	public int streak;
}

public class MatchRankItem: BaseListItem<MatchRankItemData>
{
	public UILabel Rank;
	public UILabel Name;
	public UILabel Captain;
	public UILabel Score;
	public GameObject streakObj;

	protected override IEnumerator RenderTask() {
		Rank.text = string.Format("{0}", data.rank);
		Name.text = data.name;
		Captain.text = data.captain;
		Score.text = Formatter.ToMiriade(data.score);
		// The streak marker shows only from 5 upward: a streak of 4 hides it and a streak of 5
		// shows it.
		streakObj.SetActive(data.streak > 4);
		yield break;
	}
}
