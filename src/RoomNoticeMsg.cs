/*
 * Fills a room notice row with its templated text and VIP badge, and stacks successive rows on
 * five heights.
 */
using UnityEngine;

/// <summary>
/// 房间通知消息
/// </summary>
public class RoomNoticeMsg : MonoBehaviour
{
    private const int OffsetGap = 32;
    /// <summary>
    /// Static row height shared by all notices, cycling 32, 0, -32, -64, -96 and back to 32.
    /// </summary>
    private static int offset = OffsetGap;

    public VipLevel vip;
    public UILabel label;

    public void Awake()
    {
        vip.vipLevel.transform.localScale = new Vector3(42, 20);
    }

    public void Rise(RoomNotice.Msg msg)
    {
        // Chat uses template 524 or 525 depending on month card; status uses 545 with a month
        // card, otherwise 555.
        int tab = 555;
        if (msg.talk)
        {
            tab = msg.monthcard > 0 ? 524 : 525;
        }
        else if (msg.monthcard > 0)
        {
            tab = 545;
        }
        label.text = TextPool.Get(tab, msg.name, msg.content);
        label.transform.localPosition = new Vector3(msg.viplevel > 0 ? 26 : -16, offset);

        vip.SetLevel(msg.viplevel, false, true);
        vip.transform.localPosition = new Vector3(0, offset);

        offset -= OffsetGap;
        if (offset < -96)
        {
            offset = OffsetGap;
        }
    }
}
