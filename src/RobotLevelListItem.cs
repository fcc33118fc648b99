/*
 * List row for one robot level, showing its name, lock state and reward. Rewards appear only on
 * levels not yet passed, and the first playable level blinks after a delay.
 */
using UnityEngine;
using System.Collections;

public class RobotLevelListItem : BaseListItem<RobotLevelListData> {
    public UILabel levelName;
    public UISprite rewardIcon;
    public UILabel rewardValue;
    public GameObject lockObj;
    public GameObject rewardObj;
    public GameObject rewardContent;
    public GameObject rewardPassed;
    public GameObject lines;
    public UISprite bg;
    public UITexture texture;
    public override Coroutine Render(MonoBehaviour coMgr) {
        return coMgr.StartCoroutine(RenderTask(coMgr));
    }

    /// <summary>
    /// Left empty; the work happens in the overload that receives coMgr, so coroutines run on the
    /// manager's object.
    /// </summary>
    protected override IEnumerator RenderTask() {
        yield break;
    }

    IEnumerator RenderTask(MonoBehaviour coMgr) {
        levelName.text = data.name;
        lockObj.SetActive(data.locked);

        rewardObj.SetActive(true);
        // Locked levels are greyed out.
        Color color = data.locked ? Color.gray : Color.white;
        if (bg != null) bg.color = color;
        texture.color = color;

        rewardPassed.SetActive(data.passed);
        rewardContent.SetActive(!data.passed);
        if (!data.passed) {
            GameData.SetIconPrice(rewardIcon, rewardValue, data.gem, data.bloodGem, data.gold);
        }

        // The last AI level and any after it hide the connecting lines.
        if (data.id >= RobotConfigs.Instance.LastAILevel.id) {
            lines.SetActive(false);
        }

        // Only an unpassed, unlocked level, the one the player can play next, gets the highlight.
        if (!data.passed && !data.locked) {
            coMgr.StartCoroutine(IndicatorThis());
        }

        yield return 0;
    }

    IEnumerator IndicatorThis() {
        yield return new WaitForSeconds(2f);
        // Channel values are written as byte/255 to make Unity colours.
        if (bg != null)
            PromoteHighlight.Twincle(bg.gameObject, Color.white, new Color(0x64 / 255f, 0xc8 / 255f, 1f), 1f);
    }
}
