/*
 * Team member slot that shows a name and online state, or the Empty marker after Clear. A RoleId
 * of 0 marks the slot as empty.
 */
using UnityEngine;
using com.syvanex.society;

public class MatchMember : MonoBehaviour {
	public GameObject Empty;
	public UILabel Name;
	public UILabel State;
	public int RoleId { get; set; }

	public void Clear() {
		RoleId = 0;
		Name.text = string.Empty;
		State.text = string.Empty;
		Empty.SetActive(true);
		Name.gameObject.SetActive(false);
		State.gameObject.SetActive(false);
	}

	public void Render(LeagueMemberInfo info) {
		Empty.SetActive(false);
		RoleId = info.id;
		Name.text = info.name;
		// An isonline value of 0 selects text 107, and any other value selects text 108.
		State.text = TextPool.Get(info.isonline == 0 ? 107 : 108);
		Name.gameObject.SetActive(true);
		State.gameObject.SetActive(true);
	}
}
