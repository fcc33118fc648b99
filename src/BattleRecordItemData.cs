/*
 * Holds one player's end-of-battle scoreboard row and decides its order and awards. Compare puts
 * rows in side order and, within a side, ranks them by stats. The public JudgeMVP walks the rows
 * once, keeping a running best MVP and best ACE with every row that ties them, then sets ismvp and
 * isace on those rows. The one shared comparer instance serves both for sorting and for marking.
 */
using System.Collections.Generic;

public class BattleRecordItemData
{
    public int mode;         //游戏模式
    public int winside;      //赢的阵营
    public int roleid;       //玩家角色id
    public bool isowner;     //是否是角色自己
    public bool inserver;    //是否在同一服
    public int kills;        //击杀
    public int deaths;       //死亡
    public string playerName;//玩家角色名
    public int head;         //玩家角色头像
    public int rank;         //玩家段位
    public int score;        //分数
    public int side;         //玩家角色阵营
    public int star;         //最佳武器星级
    public bool online;      //玩家是否在线
    public bool ismvp;       //是否mvp
    public bool isace;       //是否最高击杀
    public int vipLevel;     //玩家vip信息
    public List<int> seekmedal = new List<int>();//猎头积分勋章
    public AssetLoader loader;
}

public class BattleRecordItemComparer : IComparer<BattleRecordItemData>
{
    /// <summary>
    /// Shared comparer instance, used to sort the rows and then to mark MVP and ACE.
    /// </summary>
    public static readonly BattleRecordItemComparer instance = new BattleRecordItemComparer();

    /// <summary>
    /// Lower side numbers sort first, so side 1 rows come before side 2 rows; rows on the same side
    /// are ranked by CompareData.
    /// </summary>
    public int Compare(BattleRecordItemData x, BattleRecordItemData y)
    {
        if (x.side != y.side)
        {
            return x.side - y.side;
        }
        else
        {
            return CompareData(x, y);
        }
    }

    /// <summary>
    /// A negative result puts x first. Rows are ranked by more kills, then fewer deaths, then
    /// higher score, star and VIP level, then lower roleid. Example: 10 kills against 8 gives 8 -
    /// 10 = -2, so the 10-kill row comes first.
    /// </summary>
    public int CompareData(BattleRecordItemData x, BattleRecordItemData y)
    {
        if (x.kills != y.kills)
        {
            return y.kills - x.kills;
        }
        if (x.deaths != y.deaths)
        {
            return x.deaths - y.deaths;
        }
        if (x.score != y.score)
        {
            return y.score - x.score;
        }
        if (x.star != y.star)
        {
            return y.star - x.star;
        }
        if (x.vipLevel != y.vipLevel)
        {
            return y.vipLevel - x.vipLevel;
        }
        return x.roleid - y.roleid;
    }

    /// <summary>
    /// A negative result means x is the better MVP candidate. On different sides, x wins only when
    /// it is on the winning side; otherwise y is preferred. On the same side, higher kills minus
    /// deaths wins: x at 10/5 (net 5) against y at 8/2 (net 6) gives 1, so y wins. Equal net falls
    /// back to more kills.
    /// </summary>
    int JudgeMVP(BattleRecordItemData x, BattleRecordItemData y)
    {
        if (x.side != y.side)
        {
            return x.side == x.winside ? -1 : 1;
        }
        int d = (y.kills - y.deaths) - (x.kills - x.deaths);
        if (d != 0)
        {
            return d;
        }

        return y.kills - x.kills;
    }

    /// <summary>
    /// Most kills wins the ACE. Equal kills go to fewer deaths, so two rows tie only when both
    /// their kills and their deaths match.
    /// </summary>
    int JudgeACE(BattleRecordItemData x, BattleRecordItemData y)
    {
        if (y.kills != x.kills)
        {
            return y.kills - x.kills;
        }
        return x.deaths - y.deaths;
    }

    /// <summary>
    /// The first record seeds both the best MVP and the best ACE. Empty input marks nothing, and
    /// this method only ever sets the flags to true.
    /// </summary>
    public void JudgeMVP(IEnumerable<BattleRecordItemData> records)
    {
        List<BattleRecordItemData> mvps = new List<BattleRecordItemData>();
        List<BattleRecordItemData> aces = new List<BattleRecordItemData>();

        BattleRecordItemData mvp = null;
        BattleRecordItemData ace = null;

        foreach (var record in records)
        {
            if (mvp == null)
            {
                mvp = record;
                mvps.Add(mvp);

                ace = record;
                aces.Add(ace);
            }
            else
            {
                int c = JudgeMVP(mvp, record);
                // A positive c means the new record beats the current best, so the tie list
                // restarts with it. Zero means a tie, and the record joins the list.
                if (c >= 0)
                {
                    if (c > 0)
                    {
                        mvps.Clear();
                        mvp = record;
                    }
                    mvps.Add(record);
                }
                c = JudgeACE(ace, record);
                if (c >= 0)
                {
                    if (c > 0)
                    {
                        aces.Clear();
                        ace = record;
                    }
                    aces.Add(record);
                }
            }
        }
        for (int i = 0; i < mvps.Count; ++i)
        {
            mvps[i].ismvp = true;
        }
        for (int i = 0; i < aces.Count; ++i)
        {
            aces[i].isace = true;
        }
    }
}
