/*
 * Stacks up to three HTML kill rows built from Notice_Kill events and removes all of them two
 * seconds after the latest kill. Each kill restarts that timer, so the rows stay while kills keep
 * arriving. Once the list is full, the oldest row's object is reused for the new text rather than
 * instantiating another. The listener lives from Awake to OnDestroy. OnEnable restarts the timer
 * for rows still listed, because deactivating the object stops its running coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using client;
using com.syvanex.data;
using UnityEngine;

/// <summary>
/// 战况信息
/// </summary>
public class KillMessage : MonoBehaviour
{
    private const int maxMessageCount = 3;
    // 存在的时间(秒)
    private const float remain = 2f;
    // 战况信息item的预设
    public GameObject prefab;
    // 最多3个信息
    public readonly LinkedList<GameObject> messageItems = new LinkedList<GameObject>();
    // 每个信息框的高度
    public int itemHeight = 35;
    
    public void Awake()
    {
        // 注册事件
        EventManager.AddListener(BattleEvent.Notice_Kill, onBattleKill);
    }

    private void onBattleKill(GameEvent evt)
    {
        KillNotice notice = (KillNotice)evt.data;
        StopAllCoroutines();
        // kill信息
        client.data.PlayerData killer = DataPool.GetPlayerData(notice.killerid);
        client.data.PlayerData dead = DataPool.GetPlayerData(notice.deadid);
        // A missing player gives an empty name rather than an exception.
        string names = killer != null ? killer.name : string.Empty;
        string named = dead != null ? dead.name : string.Empty;
        Item item = GameData.instance.getItem(notice.weaponid);
        string message = TextPool.Get(75, names, GameData.instance.GetIconStretchPath(item), named);
        // 增加信息展示框
        AddMessageItem(message);
        StopAllCoroutines();
        StartCoroutine(ClearMessages());
    }

    private void OnEnable()
    {
        if (messageItems.Count > 0)
        {
            StartCoroutine(ClearMessages());
        }
    }

    /// <summary>
    /// 往下面增加一条信息, 如果已经达到3条则弹出最上面的，并设定其文本和y坐标为最下面的值.
    /// </summary>
    /// <param name="content">信息文本</param>
    private void AddMessageItem(string content)
    {
        // 信息框没满, 往下加一行
        if (messageItems.Count < maxMessageCount)
        {
            // 显示到屏上
            GameObject messageGo = NGUITools.AddChild(gameObject, prefab);
            messageGo.GetComponent<NGUIHTML>().html = content;
            // Row n is placed at y = -itemHeight*n, so with 35 the rows sit at 0, -35 and -70.
            messageGo.transform.localPosition = new Vector3(0, -itemHeight * messageItems.Count, 0);
            messageItems.AddLast(messageGo);
        }
        else // 超过了最大行数, 上面的出来
        {
            LinkedListNode<GameObject> node = messageItems.Last;
            LinkedListNode<GameObject> prev;
            // Walking back from the last node, each row takes its predecessor's position, which
            // moves every row up one slot. The loop ends on the first node, the oldest row.
            for (; (prev = node.Previous) != null; node = prev)
            {
                // 当前信息
                GameObject next = node.Value;
                // 前一个信息
                GameObject now = prev.Value;
                // 将前一条信息的位置赋给现在的信息位置
                next.transform.localPosition = now.transform.localPosition;
            }

            // The oldest row is recycled: it moves to the bottom slot (-70 with the defaults),
            // gets the new text and is moved to the end of the list.
            GameObject messageGo = node.Value;
            // 新信息的位置为最后一个
            messageGo.transform.localPosition = new Vector3(0, -itemHeight * (maxMessageCount - 1), 0);
            // 信息设置成新信息
            messageGo.GetComponent<NGUIHTML>().html = content;
            // 信息集合的第一位的信息变成最后
            messageItems.Remove(node);
            messageItems.AddLast(node);
        }
    }

    /// <summary>
    /// 一段时间后清除信息
    /// </summary>
    private IEnumerator ClearMessages()
    {
        yield return new WaitForSeconds(remain);
        // 销毁游戏物体
        foreach (GameObject messageItem in messageItems)
        {
            // Unity's overloaded null check skips rows whose objects were already destroyed
            // elsewhere.
            if (messageItem != null)
            {
                Destroy(messageItem);
            }
        }
        // 清空信息列表的信息
        messageItems.Clear();
    }

    public void OnDestroy()
    {
        EventManager.RemoveListener(BattleEvent.Notice_Kill, onBattleKill);
    }
}
