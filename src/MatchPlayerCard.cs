/*
 * Player card references. OnDisable hides both icons, drops their textures and blanks whichever
 * labels are assigned, so a reused card starts empty.
 */
using UnityEngine;

public class MatchPlayerCard : MonoBehaviour
{
	public UITexture headIcon;
	public UITexture rankIcon;
	public UILabel playerLV;
	public VipLevel vipLevel;
	public UILabel playerName;

	public void OnDisable() {
		headIcon.gameObject.SetActive(false);
		rankIcon.gameObject.SetActive(false);
		headIcon.mainTexture = null;
		rankIcon.mainTexture = null;
		// playerLV and playerName may be left unassigned, which is why they are null-checked while
		// the icons are not.
		if (playerLV != null) playerLV.text = string.Empty;
		if (playerName != null) playerName.text = string.Empty;
	}
}
