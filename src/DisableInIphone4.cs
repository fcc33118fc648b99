/*
 * Deactivates its game object on Awake when the current room is in black mode.
 */
using UnityEngine;

public class DisableInIphone4 : MonoBehaviour {
	private void Awake() {
		if (CurrentRoom.instance.isBlackMode) {
			this.gameObject.SetActive(false);
		}
	}
}
