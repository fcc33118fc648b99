/*
 * Extends the friend list so that selecting an entry enables the join button only when that
 * friend's fightType is 1, and the watch button follows the join button's state.
 */
using UnityEngine;


public class FriendListMgr : ListComponent<FriendStatus> {
    public UIImageButton joinBtn;
    public UIImageButton watchBtn;

    protected override void onSelected(GameObject sender) {
        base.onSelected(sender);
        if (joinBtn != null) {
            joinBtn.isEnabled = selectedData.fightType == 1;
			if(watchBtn != null){
				watchBtn.isEnabled = joinBtn.isEnabled;
			}
        }
    }
}
