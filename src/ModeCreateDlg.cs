/*
 * Creates a room as PvP (mode 1) or PvE (mode 2). Only the first click after enabling counts,
 * because mode is reset to 0 on enable and any positive value blocks CreateRoom. In the PvE flow,
 * once the room exists it is switched to game mode 12 with the next map, equip limit 0 and player
 * limit 4 through FightManager.ChangeRoom. The dialog then hides.
 */
using UnityEngine;

public class ModeCreateDlg : Dialog {

	public GameObject close;

	public GameObject pvpObj, pveObj;

	private int mode;
	
	override public void Awake() {
		UIEventListener.Get(close).onClick += this.OnClose;
		UIEventListener.Get(pvpObj).onClick += this.OnPvP;
		UIEventListener.Get(pveObj).onClick += this.OnPvE;
	}
	
	public override void OnEnable() {
		base.OnEnable();
		mode = 0;
		FightManager.onRoomCreated += this.OnRoomCreated;
		FightManager.onRoomInfoChanged += this.OnRoomInfoChanged;
	}
	
	public override void OnDisable() {
		base.OnDisable();
		FightManager.onRoomCreated -= this.OnRoomCreated;
		FightManager.onRoomInfoChanged -= this.OnRoomInfoChanged;
	}
	
	/// <summary>
	/// PvP hides immediately. PvE hides only when ChangeToPVE found room info; otherwise the dialog
	/// stays open and waits for OnRoomInfoChanged.
	/// </summary>
	private void OnRoomCreated() {
		if (mode == 2 && !ChangeToPVE()) {
			return;
		}
		DialogMgr.Hide(this);
	}

	/// <summary>
	/// Acts only in the PvE flow: it switches the room if it is not yet mode 12, and hides the
	/// dialog either way.
	/// </summary>
	private void OnRoomInfoChanged() {
		if (mode == 2) {
			if (CurrentRoom.instance.gamemode != 12) {
				ChangeToPVE();
			}
			DialogMgr.Hide(this);
		}
	}
	
	private void CreateRoom(int m) {
		if (mode > 0)  return;
		mode = m;
		FightManager.CreateRoom(CurrentRoom.lineid);
	}
	
	/// <summary>
	/// Returns true whenever room info exists, even when no next map is found (-1), in which case
	/// the room is left unchanged. Returns false without room info.
	/// </summary>
	private bool ChangeToPVE() {
		com.syvanex.room.RoomInfo roomInfo = CurrentRoom.instance.roomInfo;
		if (roomInfo != null) {
			int mapid = CsGameRuleMgr.instance.GetNextMapId(CurrentRoom.instance.mapid, 12);
			if (mapid != -1) {
				roomInfo.mapid = mapid;
				roomInfo.gamemode = 12;
				roomInfo.equiplimitid = 0;
				roomInfo.playerlimits = 4;
				FightManager.ChangeRoom();
			}
			return true;
		} else { return false; }
	}
	
	private void OnClose(GameObject go) {
		DialogMgr.Hide(this);
	}
	
	private void OnPvP(GameObject go) {
		CreateRoom(1);
	}
	
	private void OnPvE(GameObject go) {
		CreateRoom(2);
	}
}
