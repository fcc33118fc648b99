/*
 * Builds the scoreboard rows from the current room's fight result, sorts them, marks MVP and ACE,
 * hands them to the list and waits for it to render. The rows are built only once and cached in
 * results until Clear empties it, so later Render calls reuse the same objects along with their
 * flags. The share button shares the screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.fight;
using UnityEngine;

public class BattleRecordPanel : MonoBehaviour
{
    public BattleRecordListMgr list;
    private readonly List<BattleRecordItemData> results = new List<BattleRecordItemData>();
    public GameObject shareGo;
    public void Awake()
    {
        UIEventListener.Get(shareGo).onClick += onShare;
    }

    private void onShare(GameObject go)
    {
        ThirdPartyDelegate.Instance.ShareScreen("battleRecord");
    }

    public void Clear()
    {
        results.Clear();
    }

    public IEnumerator Render(AssetLoader tmploader = null)
    {
        ScFightResult fightResult = CurrentRoom.fightResult;
        // A missing or empty result table renders nothing, leaving the list with whatever source
        // it had before.
        if (fightResult == null || fightResult.resulttable == null || fightResult.resulttable.Count <= 0)
        {
            yield break;
        }

        if (results.Count == 0)
        {
            int mode = CurrentRoom.instance.gamemode;
            int winside = fightResult.winside;
            bool allside = false;
            // In single and slaughter modes every row is put on side 4 and winside is set to 4.
            // The sort then ranks purely on stats, and JudgeMVP's cross-side rule never applies.
            if (Judger.IsSingle(mode) || Judger.IsSlaughter(mode))
            {
                allside = true;
                winside = 4;
            }
            BattleSidePlayer my = CurrentRoom.instance.getUserInfo(Status.UserId);
            // Set to -1 when the local player is not found in the room.
            int myserverid = my == null ? -1 : my.playerInfo.serverid;
            foreach (KeyValuePair<int, FightResultInfo> kv in fightResult.resulttable)
            {
                BattleSidePlayer info = CurrentRoom.instance.getUserInfo(kv.Key);
                // Result entries for players the room no longer knows are skipped.
                if (info == null)
                {
                    continue;
                }

                var record = new BattleRecordItemData
                {
                    mode = mode,
                    winside = winside,
                    roleid = kv.Key,
                    isowner = (Status.UserId == kv.Key),
                    inserver = (info.playerInfo.serverid == myserverid),
                    deaths = kv.Value.diecount,
                    kills = kv.Value.killcount,
                    score = kv.Value.starscore,
                    side = allside ? winside : kv.Value.side,
                    star = kv.Value.equipbeststar,
                    playerName = info.playerInfo.prop.name,
                    head = info.playerInfo.prop.iconid,
                    rank = info.playerInfo.prop.rank,
                    online = true,
                    loader = tmploader,
                    vipLevel = info.playerInfo.prop.vipstatus,
                };
                results.Add(record);
            }
            // Rows are sorted before MVP and ACE are marked, and the list receives them in this
            // sorted order.
            results.Sort(BattleRecordItemComparer.instance);

            BattleRecordItemComparer.instance.JudgeMVP(results);
        }

        list.SetDataSouce(results);

        yield return StartCoroutine(list.RenderTask());
    }
}
