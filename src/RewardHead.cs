/*
 * Fills the score and game-mode labels from CurrentRoom.selfFightDetail. When no detail exists
 * yet, the coroutine ends and leaves the labels unchanged.
 */
using GPVE = global::com.syvanex.fight;

using UnityEngine;
using System.Collections;
using System.Globalization;
using com.syvanex.fight;

public class RewardHead : MonoBehaviour {

    public UILabel level;
    public UILabel score;
    public UILabel gameMode;

    public IEnumerator Render() {
        ScSelfFightDetail detail = CurrentRoom.selfFightDetail;
        if (detail == null) {
            yield break;
        }
        score.text = detail.score.ToString(CultureInfo.InvariantCulture);
        gameMode.text = CsGameRuleMgr.instance.getMode(CurrentRoom.instance.gamemode).name;
    }

}
