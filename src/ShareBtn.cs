/*
 * Hides the share button when third-party sharing is off; each enable shows a gem icon while a
 * share reward applies, and the share icon otherwise.
 */
using UnityEngine;

public class ShareBtn : MonoBehaviour {
    public UISprite shareReward;
	// Use this for initialization
	public void Awake () {
        if (!ThirdPartyDelegate.Instance.enableShare()) {
            gameObject.SetActive(false);
        }
	}

    public void OnEnable() {
        if(shareReward != null) {
            shareReward.spriteName = UserManager.isSnsRewarding ? "Icon_whitegem" : "Icon_Share";
        }
    }
}
