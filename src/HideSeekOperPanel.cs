/*
 * On enable, restricts the player-limit control by game mode and clamps the room's current limit
 * into range: mode 16 allows 2 to 12 and mode 18 allows 2 to 10, so a limit of 14 in mode 18
 * becomes 10.
 */
using UnityEngine;

public class HideSeekOperPanel : OperPanel {
	protected override void OnEnable() {
		base.OnEnable();
		int limit = CurrentRoom.instance.playerLimits;
		switch (CurrentRoom.instance.gamemode) {
		case 16:
			this.playerLimit.Set(Mathf.Clamp(limit, 2, 12), 2, 12, 2);
			break;
		case 18:
			this.playerLimit.Set(Mathf.Clamp(limit, 2, 10), 2, 10, 2);
			break;
		default:
			break;
		}
	}
}
