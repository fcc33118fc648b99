/*
 * Panel for a season's results: the top two teams, the final date and score, and further teams
 * listed as MatchEnterItem rows. The data comes from MatchManager.Famer. OnShow uses the cached
 * value or requests one, and FamerNotify redraws when it arrives. A sliding season picker fills
 * its list only after it finishes sliding forward. Choosing a season requests that season and
 * slides the picker back.
 */
using System.Collections.Generic;
using com.syvanex.society;
using UnityEngine;

public class MatchHallPanel : MonoBehaviour
{
	public UILabel firstTeam;
	public GameObject firstMember;
	public UILabel secondTeam;
	public GameObject secondMember;
	public UILabel date;
	public UILabel result;
	public MatchSeasonMgr seasons;
	public MatchEnterMgr enters;
	public GameObject filterControl;
	public TweenTransform tweenPanel;

	protected void Awake() {
		UIEventListener.Get(filterControl).onClick += OnFilterControl;
		UIEventListener.Get(firstMember).onClick += OnFirst;
		UIEventListener.Get(secondMember).onClick += OnSecond;
		seasons.onItemSelected += OnSeasonSelected;
	}

	void OnSeasonSelected(BaseListItem<MatchSeasonItemData> item) {
		MatchManager.RequestFamer(item.data.idx);
		OnFilterControl(null);
	}

	protected void OnEnable() {
		TweenOut();
		Clear();
		MatchManager.FamerNotify += OnFamerNotify;
		// The picker toggle is shown only when at least one past season exists.
		filterControl.SetActive(MatchManager.LeagueStatus.historyseasonnum > 0);
	}

	protected void OnDisable() {
		// Dropping Famer on disable makes the next OnShow request fresh data.
		MatchManager.Famer = null;
		MatchManager.FamerNotify -= OnFamerNotify;
	}

	public void OnShow() {
		if (MatchManager.Famer != null) UpdateFamer(MatchManager.Famer);
		else MatchManager.RequestFamer(MatchManager.LeagueStatus.historyseasonnum);
	}

	void Clear() {
		firstTeam.text = secondTeam.text = TextPool.GetConcept(147);
		date.text = TextPool.GetConcept(141);
		result.text = TextPool.GetConcept(144);
	}

	void UpdateFamer(ScLeagueFamer famer) {
		date.text = string.Format("{0}\n{1}", TextPool.GetConcept(141), Formatter.ToDayDate(famer.finalfighttime));
		string score = string.Format("{0}:{1}", famer.firstwin, famer.secondwin);
		result.text = string.Format("{0}\n{1}", TextPool.GetConcept(144), score);
		var items = new List<MatchEnterItemData>();

		// The first record is the first team and the second record is the second team. Each record
		// after those becomes a row whose rank starts at 2, in line with OnFirst passing 0 and
		// OnSecond passing 1. For example, four records give rows with rank 2 and rank 3.
		var node = famer.teamrecords.First;
		if (node == null) {
			firstTeam.text = secondTeam.text = TextPool.GetConcept(147);
			return;
		}

		firstTeam.text = node.Value.name;
		node = node.Next;
		secondTeam.text = (node != null) ? node.Value.name : TextPool.GetConcept(147);

		// With a single record, enters is left untouched.
		if (node != null) {
			int rankNum = 2;
			while(node.Next != null) {
				node = node.Next;
				var recordInfo = node.Value;
				items.Add(
					new MatchEnterItemData{ rank = rankNum, name = recordInfo.name, season = famer.seasonnum }
				);
				rankNum += 1;
			}
			enters.SetDataSouce(items);
			StartCoroutine(enters.RenderTask());
		}
	}

	public void OnFilterControl(GameObject go = null) {
		// Clicks are ignored while the tween runs. Otherwise the picker slides back if it last
		// played forward, or slides out if it did not.
		if (tweenPanel.enabled) return;
		if (tweenPanel.isForward) TweenOut();
		else TweenPlay(true);
	}

	void OnFamerNotify() {
		UpdateFamer(MatchManager.Famer);
	}

	void OnFirst(GameObject go) {
		var famer = MatchManager.Famer;
		if (famer != null) {
			MatchManager.ViewTeamMember(famer.seasonnum, 0);
		}
	}

	void OnSecond(GameObject go) {
		var famer = MatchManager.Famer;
		if (famer != null) {
			MatchManager.ViewTeamMember(famer.seasonnum, 1);
		}
	}

	void TweenPlay(bool forward) {
		tweenPanel.onFinished += OnFinished;
		tweenPanel.Play(forward);
	}

	/// <summary>
	/// The season list is built only after a forward slide finishes, newest first. For example,
	/// historyseasonnum 3 gives seasons 3, 2, 1.
	/// </summary>
	void OnFinished(UITweener tweener) {
		tweener.onFinished -= OnFinished;
		if (tweener.isForward) {
			var list = new List<MatchSeasonItemData>();
			for (int i = MatchManager.LeagueStatus.historyseasonnum; i > 0; i--) {
				list.Add(new MatchSeasonItemData{ idx = i});
			}
			seasons.SetDataSouce(list);
			StartCoroutine(seasons.RenderTask());
		}
	}


	/// <summary>
	/// Stops any pending row rendering and resets the list before sliding the picker back.
	/// </summary>
	void TweenOut() {
		seasons.StopAllCoroutines();
		seasons.Reset();
		TweenPlay(false);
	}
}
