/*
 * Renders side 1 players into police and side 2 players into terrist, copying each side's linked
 * list into an array first.
 */
using System;
using System.Collections.Generic;

public class HideSeekPanel : TablePanel {
	
	public BattleSide police;
	public BattleSide terrist;

	override public void Render() {
		base.Render();
		LinkedList<BattleSidePlayer> policePlayers = CurrentRoom.instance.GetPlayers(1);
		BattleSidePlayer[] policePlayerArray = new BattleSidePlayer[policePlayers.Count];
		policePlayers.CopyTo(policePlayerArray, 0);
		this.police.Render(policePlayerArray);

		LinkedList<BattleSidePlayer> terrisPlayers = CurrentRoom.instance.GetPlayers(2);
		BattleSidePlayer[] terrisPlayerArray = new BattleSidePlayer[terrisPlayers.Count];
		terrisPlayers.CopyTo(terrisPlayerArray, 0);
		this.terrist.Render(terrisPlayerArray);
	}

	/// <summary>
	/// A chat message goes to police first and reaches terrist only when police's handler returns
	/// false.
	/// </summary>
	protected override void onRoomMessage(int roleid, string content) {
		if (!police.onRoomMessage(roleid, content)) {
			terrist.onRoomMessage(roleid, content);
		}
	}
}
