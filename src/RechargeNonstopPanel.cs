/*
 * Shows the consecutive-recharge event: a prize icon and name, the remaining time, and how many of
 * the three required days are done. Set stores the day count and remaining seconds in static
 * fields, along with the moment they arrived. RenderTask, started on enable, subtracts the time
 * elapsed since then.
 */
using System;
using System.Collections;
using UnityEngine;

public class RechargeNonstopPanel : MonoBehaviour {

    public const int PresentItem_ID = 3;
    public const int Day_Success = 3;
    public static int RechargeDays = 0;
    public static int RemainTime;
    /// <summary>
    /// Local time when Set was called; the countdown is measured from it.
    /// </summary>
    private static DateTime revcTime;

    public UILabel title;
    public UITexture prizeIcon;
    public UILabel prizeName;

    public GameObject day1;
    public GameObject day2;
    public GameObject day3;

    public UILabel leftTime;
    public UILabel desc;

    public GameObject check;
    
    public static void Set(int days, int time) {

        RechargeDays = days;
        RemainTime = time;
        revcTime = DateTime.Now;
    }

    public void OnEnable() {

        title.text = TextPool.Get(420);     //title

        StartCoroutine(RenderTask());
    }

    private IEnumerator RenderTask() {
        // Waits one frame before reading data and loading the icon.
        yield return 0;

        com.syvanex.data.PresentItem present = GameData.instance.GetPresentItem(PresentItem_ID);
        com.syvanex.data.Item item = GameData.instance.getItem(present.itemId);
        string path = GameData.instance.GetIconPath(item);

        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path);

        prizeIcon.mainTexture = AssetLoader.getResource<Texture2D>(path);
        prizeName.text = TextPool.Get(417, item.name);      //礼包名

        // Example: RemainTime 3600 set 600 seconds ago leaves 3000 seconds.
        int remainTime = RemainTime - (int)(DateTime.Now - revcTime).TotalSeconds;
        if (remainTime < 0) {
            leftTime.text = TextPool.Get(421);                                  //活动结束
        }
        else {
            leftTime.text = TextPool.Get(415, ActivityManager.FormatRemaineTime(remainTime));   //剩余时间
        }
        leftTime.gameObject.SetActive(remainTime > 0);

        // Clamped, so counts above 3 read as complete and negative counts read as none.
        int dones = Mathf.Clamp(RechargeDays, 0, Day_Success);
        // This call sets the label's final visibility, replacing the one just above: the label
        // shows while the goal is unmet. The else branch below hides it again when time has run
        // out.
        leftTime.gameObject.SetActive(dones < Day_Success);

        if (null != desc) {
            int undones = Day_Success - dones;
            // A reached goal takes precedence over the time check. An unmet goal with time left
            // shows the done and missing day counts; otherwise the event-ended text appears.
            if (undones <= 0) {
                desc.text = TextPool.Get(419);                      //达成奖励条件
            }
            else if (remainTime > 0) {
                desc.text = TextPool.Get(418, new object[] { dones, undones});  //进度描述
            }
            else {
                desc.text = TextPool.Get(449);                      //道具礼包：活动结束
                leftTime.gameObject.SetActive(false);
            }
        }

        // Each day marker lights when at least that many days are done.
        day1.SetActive(dones > 0);
        day2.SetActive(dones > 1);
        day3.SetActive(dones > 2);
    }
}
