/*
 * Renders one battle invitation row straight away. It shows the player name and a game-type label
 * picked from the invitation's qualifying value. The game mode name appears only for invitations
 * whose qualifying value is negative.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

public class BattleInvitationItem : BaseListItem< BattleInvitationItemData > {
	
	public UILabel gameType ;
	public UILabel gameMode ;

	public UILabel playerName ;

	public override void ForceRender()
	{
		playerName.text = data.playerName ;
		
		// The mode label is visible only for negative qualifying values. Values above 2 also reach
		// the default branch, but the label stays hidden for them.
		gameMode.gameObject.SetActive( data.qualifying < 0 );
		
		switch( data.qualifying )
		{
		case 0:
			gameType.text = TextPool.Get( 72 ) ;
			break;
		case 1:
			gameType.text = TextPool.GetConcept( 76 );
			break;
		case 2:
			gameType.text = TextPool.GetConcept( 87 );
			break;
		default:
			gameType.text = TextPool.Get( 71 ) ;
			gameMode.text = CsGameRuleMgr.instance.getMode(data.gamemode).name ;
			break;
		}
	}

	public override Coroutine Render( MonoBehaviour coMgr )
	{
		// Drawing happens immediately and null is returned, so callers get no coroutine to wait
		// on.
		ForceRender();
		
		return null;
	}
	
	protected override sealed System.Collections.IEnumerator RenderTask()
	{
		yield break;
	}
	
}
