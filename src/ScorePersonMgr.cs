/*
 * Fills the score board's player rows according to the game mode. Awake builds allItem as the left
 * rows followed by the right rows. Render picks the player lists, sorts them by score, and gives
 * each list to the private Render, which fills rows with players, then shows empty rows up to the
 * team limit, then fixes the rest. EnableVote turns on kick voting for all rows or only the hero's
 * side, or shows a notice when voting is not allowed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using client;
using client.data;

public class ScorePersonMgr : MonoBehaviour
{
		public ScorePersonItem[] leftItem;
		public ScorePersonItem[] rightItem;
		private readonly List<ScorePersonItem> allItem = new List<ScorePersonItem>();

		public void Awake()
		{
				allItem.Clear();
				// Left rows come first, so in the combined modes the top players fill the left
				// rows.
				allItem.AddRange(leftItem);
				if (rightItem != null) {
						allItem.AddRange(rightItem);
				}
		}

    public void OnDisable()
		{
				foreach (ScorePersonItem item in allItem) {
						item.gameObject.SetActive(false);
				}
		}
		
		public void Render(AssetLoader loader)
		{
				int maxPlayer = DataPool.PlayerLimit;
				int mode = DataPool.GameMode;
				
				if (Judger.IsAlone(mode) || Judger.IsBiochemistry(mode) || Judger.IsHide(mode)) {
						// Solo-style modes sort the shared AllPlayers list in place and render it
						// as side 4 across every row.
						DataPool.AllPlayers.Sort(Compare);
						Render(loader, allItem, DataPool.AllPlayers, 4, maxPlayer);
				} else if (Judger.IsPvE(mode)) {
						List<PlayerData> datas = DataPool.GetPlayerDatas(1, true);
						datas.Sort(Compare);
						Render(loader, allItem, datas, 1, maxPlayer);
				} else if (Judger.IsSlaughter(mode)) {
						List<PlayerData> datas = DataPool.GetPlayerDatas(2, true);
            // Side 2 players keep their given order and come first; side 1 players follow them,
            // sorted by score.
            List<PlayerData> hidedatas = DataPool.GetPlayerDatas(1, true);
            hidedatas.Sort(Compare);
            datas.AddRange(hidedatas);
						Render(loader, allItem, datas, 4, maxPlayer);
				} else {
						List<PlayerData> _datas = DataPool.GetPlayerDatas(1, true);
						List<PlayerData> datas = DataPool.GetPlayerDatas(2, true);
						_datas.Sort(Compare);
						datas.Sort(Compare);
						// Team modes split the player limit evenly, e.g. a limit of 16 gives 8 per
						// side; an odd limit rounds down.
						int max = maxPlayer >> 1;
						Render(loader, leftItem, _datas, 1, max);
						Render(loader, rightItem, datas, 2, max);
				}

		}

		private static int Compare(PlayerData data1, PlayerData data2)
		{
				// Sorts by score, highest first: a positive result puts data2 ahead of data1.
				return data2.score - data1.score;
		}

		private void Render(AssetLoader loader, IList<ScorePersonItem> items, List<PlayerData> players, int side, int maxteamer)
		{
				int i = 0;
				// e.g. 10 rows, limit 8 and 5 players: rows 0-4 get players, rows 5-7 render empty
				// for the side, rows 8-9 call Fix.
				int len = Mathf.Min(items.Count, maxteamer);
				int render = Mathf.Min(len, players.Count);
				for (i = 0; i < render; i++) {
						NGUITools.SetActive(items[i].gameObject, true);
						StartCoroutine(items[i].Render(loader, players[i], side));
				}

				for (; i < len; i++) {
						NGUITools.SetActive(items[i].gameObject, true);
						StartCoroutine(items[i].Render(loader, side));
				}

				for (; i < items.Count; i++) {
						NGUITools.SetActive(items[i].gameObject, true);
						items[i].Fix();
				}
		}

		public void EnableVote()
		{
				// Observers and match games cannot vote; both cases show notice 39.
				if (CurrentRoom.instance.isObserver || DataPool.IsMatch) {
						Callboard.Show(39);
						return;
				}

				if (Judger.IsBiochemistry(DataPool.GameMode)) {
						Callboard.Show(39);
						return;
				}

				// Members can vote on every row; other users only on their own side, and not in
				// solo mode.
				if (UserManager.IsMember) {
						for (int i = 0; i < allItem.Count; i++) {
								allItem[i].EnableVote();
						}
				} else {
						if (Judger.IsAlone(DataPool.GameMode)) {
								Callboard.Show(552);
								return;
						}

						int side = DataPool.HeroSide;

						// A side other than 1 or 2 enables nothing and shows no notice.
						if (side == 1) {
								for (int i = 0; i < leftItem.Length; i++) {
										leftItem[i].EnableVote();
								}
						} else if (side == 2) {
								for (int i = 0; i < rightItem.Length; i++) {
										rightItem[i].EnableVote();
								}
						}
				}
		}
}
