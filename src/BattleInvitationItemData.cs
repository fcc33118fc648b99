/*
 * Plain invitation record; qualifying defaults to -1, the non-qualifying case.
 */
using UnityEngine;

public class BattleInvitationItemData {
	public int roomid ;
	public int roleid ;
	public int gamemode ;
	public string playerName;
	public int qualifying = -1;
	public string password = string.Empty;
}
