/*
 * Drives the kill feed: a fixed array of KillNoticeMsg rows filled from the top, with msgCount
 * counting the visible rows. Each Notice_Kill event becomes side-coloured names, a weapon or
 * creature sketch, a headshot flag and a component count. AddMessage writes these into the next
 * free row. When the array is full, ScrollOne copies each row's contents one slot up so the newest
 * entry lands at the bottom. FixedUpdate expires the top entry five seconds after it appeared by
 * copying rows up and hiding the last visible one. Row objects never move; only their contents do.
 */
using client;
using client.data;
using com.syvanex.data;
using UnityEngine;

/// <summary>
/// 击杀广播的管理类
/// </summary>
public class KillNoticeMgr : MonoBehaviour
{
    private const int NoticeTime = 5;

    /// <summary>
    /// 击杀广播预设
    /// </summary>
    public KillNoticeMsg[] noticeMsgs;
    private int msgCount = 0; // 击杀广播的行数,用于判断是否广播已经超过广播预设的个数

    /// <summary>
    /// 程序开始时要先将预设中击杀广播全部隐藏
    /// </summary>
    private void Start()
    {
        HideAll();
    }

    /// <summary>
    /// 每次游戏场景显示必须将预设中击杀广播全部隐藏
    /// </summary>
    public void OnEnable()
    {
        HideAll();
        EventManager.AddListener(BattleEvent.Notice_Kill, onBattleKill);
    }

    public void OnDisable()
    {
        EventManager.RemoveListener(BattleEvent.Notice_Kill, onBattleKill);
    }

    public void FixedUpdate()
    {
        if (msgCount <= 0)
        {
            return;
        }

        KillNoticeMsg msg = noticeMsgs[0];
        // Row 0 always holds the oldest visible entry, because scrolling copies the time along
        // with the contents. Checking that row alone is therefore enough.
        if (Time.time >= msg.time + NoticeTime)
        {
            ScrollOne();
            noticeMsgs[msgCount - 1].Activate(false, false);
            msgCount--;
        }
    }

    /// <summary>
    /// 显示击杀广播
    /// </summary>
    /// <param name="killer">杀人者</param>
    /// <param name="weapon">武器</param>
    /// <param name="deader">死者</param>
    private void AddMessage(string killer, string weapon, string deader, string sketchType, bool headshot = false, int slots = 0)
    {
        // With the feed full, everything shifts up and row 0's entry is dropped, then the last row
        // is reused. With 4 rows and msgCount 4, rows 1–3 move to 0–2 and the new kill goes into
        // row 3.
        if (msgCount >= noticeMsgs.Length)
        {
            ScrollOne();
            msgCount = noticeMsgs.Length - 1;
        }

        noticeMsgs[msgCount].Clone(killer, weapon, deader, sketchType, slots);
        noticeMsgs[msgCount].Activate(true, headshot);
        msgCount++;
    }

    private void ScrollOne()
    {
        // Copies row i+1 into row i for the first msgCount-1 rows. The last visible row keeps its
        // old content until the caller overwrites or hides it.
        for (int i = 0; i < msgCount - 1; ++i)
        {
            noticeMsgs[i].Clone(noticeMsgs[i + 1]);
        }
    }


    /// <summary>
    /// 将预设中击杀广播全部隐藏
    /// </summary>
    private void HideAll()
    {
        // 击杀广播的显示数设为0
        msgCount = 0;

        // The count is reset even when no rows are assigned.
        if (noticeMsgs == null)
        {
            return;
        }
        // Every slot is included in this loop.
        for (int i = 0; i < noticeMsgs.Length; i++)
        {
            if (noticeMsgs[i].gameObject.activeSelf)
            {
                noticeMsgs[i].Activate(false, false);
            }
        }
    }

    /// <summary>
    /// 同杀者死者处理方法
    /// </summary>
    /// <param name="evt">击杀广播提示</param>
    private void onBattleKill(GameEvent evt)
    {
        // GameEvent evt转换成KillNotice
        KillNotice notice = (KillNotice)evt.data;

        // 通过得到的信息找到PlayerData杀人者的数据
        PlayerData killerPd = DataPool.GetPlayerData(notice.killerid);
        // 通过杀人者的数据得到阵营颜色的名称
        string kn = GetColorName(killerPd);
        // 通过死者ID得到阵营颜色的名称
        string dn = GetColorName(notice.deadid);

        // 如果名称一样，就不展示杀人者名称
        if (kn.Equals(dn))
        {
            // Equal strings also occur when both players are missing, since both names are then
            // empty.
            kn = string.Empty;
        }

        // 武器名称
        string ws;
        string sketchType = string.Empty;

        // Zombies and monsters show their own Property sketch instead of a weapon item.
        if (killerPd != null && killerPd.Property != null &&
            (killerPd.IsZombie || killerPd.IsMonster))
        {
            ws = killerPd.Property.Sketch;
        }
        else
        {
            Item item = GameData.instance.getItem(notice.weaponid);
            if (item != null)
            {
                ws = item.sketchSprite;
                sketchType = item.sketchType;
            }
            else if (string.IsNullOrEmpty(kn))
            {
                // With no item and no killer name the row shows "R.I.P"; this includes a kill
                // where the name was blanked above. Otherwise it shows "default".
                ws = "R.I.P";
            }
            else
            {
                ws = "default";
            }
        }

        // killtype 2 sets the headshot flag. The component count comes from the killer for this
        // weapon and is 0 when the killer is unknown.
        AddMessage(kn, ws, dn, sketchType, notice.killtype == 2, killerPd != null ? killerPd.GetComponentCount(notice.weaponid) : 0);
    }

    /// <summary>
    /// 通过玩家ID获得阵营的颜色
    /// </summary>
    /// <param name="roleid">玩家ID</param>
    private static string GetColorName(int roleid)
    {
        return GetColorName(DataPool.GetPlayerData(roleid));
    }

    /// <summary>
    /// 通过玩家PlayerData获得阵营的颜色
    /// </summary>
    /// <param name="data">玩家PlayerData</param>
    private static string GetColorName(PlayerData data)
    {
        if (data == null)
        {
            return string.Empty;
        }

        // Side 1 uses text 311, side 2 uses 312 and any other side uses 313, each formatted with
        // the player's name.
        int conceptId = data.side == 1 ? 311 : (data.side == 2 ? 312 : 313);
        return TextPool.Get(conceptId, data.name);
    }
}
