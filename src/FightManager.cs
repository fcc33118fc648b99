/*
 * Keeps the client's room and battle state in step with the game server: public request methods
 * send Cs* messages through GsServer, and the Response overloads take the matching Sc* replies,
 * update CurrentRoom and this class's static fields, show Callboard messages or open windows and
 * dialogs, and raise events for the UI. Room lists, line info, join attempts, spectating, buffs,
 * PvE lottery, cross-server room login and rank bans all share this static state. Join handling
 * depends on call order: JoinRoom or a password variant records try info that the later
 * ScJoinRoomRes reads. Initialize resets the per-session fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.syvanex.room;
using com.syvanex.fight;
using com.syvanex.io;
using com.syvanex.chat;
using com.syvanex.item;
using com.syvanex.society;
using com.syvanex.user;
using CsQuit = com.syvanex.fight.CsQuit;

public static class FightManager
{
	public const int LotteryAllTimes = 2;

	/// <summary>
	/// Reused buffer for the latest room list; it is cleared and refilled on each ScRoomList, and
	/// listeners get this same instance, so its contents change under them on the next response.
	/// </summary>
	static readonly List<RoomItemData> roomDataList = new List<RoomItemData>(20);

	public static LineItemData[] lineItemData = null;

	public static int currentLine = -1;

	public static bool quickJoining = false;

	/// <summary>
	/// Set by ShowLine(true) and cleared at the end of every ScLineInfo response, so each quick
	/// request is served by exactly one line-info reply.
	/// </summary>
	public static bool quickGame { get; private set; }

	/// <summary>
	/// True after a first join attempt without a password and false after a password attempt; the
	/// password-required reply reads it to decide whether to show its message.
	/// </summary>
	static bool TryJoinRoom = false;
	/// <summary>
	/// Role id of the friend whose room is being joined, or -1 for a join by room id; passed back
	/// to the password input so a retry goes through the friend-room request.
	/// </summary>
	static int JoinRoleId = -1;

	static string ctalkRoomId;

	public static event Action<List<RoomItemData>> onRoomlistChanged;
	public static event Action onJoinSuccess;
	public static event Action onKickout;
	public static event Action onRoomInfoChanged;
	public static event Action onRoomCreated;
	public static event Action<LineItemData[]> onLineInfo;
	public static event Action<BattleInvitationItemData> onInvite;
	public static event Action onDoubleReward;
	public static event Action onRepairLastEquip;
	public static event Action onQuit;
	public static event Action onJoinFailed;
	public static event Action OnCountDown;
	public static event Action<int, string> onTeamMessage;
	public static event Action<int, int> WatchRoomRes;
	public static event Action onSelfFightDetail;
	public static event Action<bool> VoiceConfigDelegate;
	public static event Action WatchReadyChanged;
	public static event Action WatchInfoChanged;
	public static event Action<bool> WaitInfoChanged;
	public static event Action SuperRankSync;
	public static event Action<int> BuffListChanged;
	public static event Action<int, int, bool> BuffChanged;
	public static event Action<int> PveRewardTimeChanged;
	public static event Action<int> PveLotteryRewarded;
	public static event Action RankHistoryReady;

	/// <summary>
	/// Runs once, before first use of the class, so the handler is attached to the options event a
	/// single time.
	/// </summary>
	static FightManager()
	{
		GameOptions.VoiceConfigDelegate += OnVoiceConfigChanged;
	}

	/// <summary>
	/// Reset the flags that join, quick-game and rank logic read. Setting RankForbidTime to 0 puts
	/// the ban end at the current time, so IsRankOpen passes straight away.
	/// </summary>
	public static void Initialize()
	{
		lineItemData = null;
		currentLine = -1;
		quickJoining = false;
		TryJoinRoom = false;
		JoinRoleId = -1;
		quickGame = false;
		rankhistory.Clear();
		ResetPoint.prevpoint = ResetPoint.currpoint = 0;
		RankForbidTime = 0;
	}

	public static string CTalkRoomId
	{
		get { return ctalkRoomId; }
		// Setting the id raises this class's own voice event with the current option value, so
		// listeners can start or stop voice for the new room.
		set
		{
			ctalkRoomId = value;
			if ( VoiceConfigDelegate != null ) VoiceConfigDelegate( GameOptions.VoiceOn );
		}
	}

	/// <summary>
	/// Reacts to the option toggle: voice chat starts only when a room id is set, and stops only if
	/// one was set.
	/// </summary>
	static void OnVoiceConfigChanged( bool isEnabled )
	{
		if ( isEnabled )
		{
			if ( ctalkRoomId != null )
			{
				string userName = ThirdPartyDelegate.Instance.UserName;
				GWPlugin.startVoiceChat( ctalkRoomId, userName, GsServer.Instance.serverId, UserManager.GetUserId() );
			}
		}
		else
		{
			if ( ctalkRoomId != null ) GWPlugin.stopVoiceChat();
		}
	}

	/// <summary>
	/// Rebuilds the cached room list from the server reply and skips null entries. Each room's map
	/// comes from the game rule for its level id, and the reply's line index becomes the current
	/// line.
	/// </summary>
	public static void Response( ScRoomList roomList )
	{
		roomDataList.Clear();

		for ( int i = 0; i < roomList.roomstatus.Count; ++i )
		{
			var status = roomList.roomstatus[i];
			if ( status == null ) continue;
			var gameRule = CsGameRuleMgr.instance.getRule( status.roominfo.levelid );
			roomDataList.Add(
				new RoomItemData
				{
					status = status,
					roomid = status.roomid,
					line = roomList.lineidx,
					playerLimit = status.roominfo.playerlimits,
					memberCount = status.memberscount,
					map = gameRule.mapId,
				}
			);
		}
		CurrentRoom.lineid = roomList.lineidx;
		if ( onRoomlistChanged != null )
			onRoomlistChanged( roomDataList );
	}

	/// <summary>
	/// Linear search of the last received list; returns null for any room not in it.
	/// </summary>
	public static RoomStatus GetRoomStatus( int roomid )
	{
		for ( int i = 0; i < roomDataList.Count; i++ )
		{
			if ( roomDataList[i].roomid == roomid )
			{
				return roomDataList[i].status;
			}
		}
		return null;
	}

	// 检查战斗是否开始
	public static bool IsRoomStarted( int roomid )
	{
		RoomStatus status = GetRoomStatus( roomid );
		return status != null && status.status == RoomStatus.STARTED;
	}

	/// <summary>
	/// Any room id other than the seven listed negative codes is taken as the new room's id; each
	/// negative code maps to its own Callboard message.
	/// </summary>
	public static void Response( ScCreateRoomRes res )
	{
		switch ( res.roomid )
		{
			default : { CurrentRoom.instance.id = res.roomid; if ( onRoomCreated != null ) onRoomCreated(); } break;
			case -1 : Callboard.Show( 8 ); break;
			case -2 : Callboard.Show( 731 ); break;
			case -3 : Callboard.Show( 732 ); break;
			case -4 : Callboard.Show( 726 ); break;
			case -5 : Callboard.Show( 769 ); break;
			case -6 : Callboard.Show( 783 ); break;
			case -7 : Callboard.Show( 784 ); break;
		}
	}

	public static void Response( Dismiss dismiss )
	{
		CurrentRoom.instance.Dismiss();
	}


	/// <summary>
	/// A return code of 0 means the join worked; any other code is a failure.
	/// </summary>
	public static void Response( ScJoinRoomRes joinRoomRes )
	{
		if ( joinRoomRes.retcode == 0 )
		{
			CurrentRoom.instance.id = joinRoomRes.roomid;
			if ( ChatContainer.instance != null )
			{
				ChatContainer.instance.ForceHide();
			}
			// With no listener for join success, the dialog queue is cleared and the current
			// dialog closed here instead.
			if ( onJoinSuccess != null )
			{
				onJoinSuccess();
			}
			else
			{
				DialogMgr.ClearQueue();
				DialogMgr.Hide( DialogMgr.currentDialog );
			}
		}
		else
		{
			// Failure messages are suppressed during a quick join, but onJoinFailed is raised in
			// both cases.
			if ( !quickJoining )
			{
				switch ( joinRoomRes.retcode )
				{
					case 1 : Callboard.Show( 8 ); break;
					case 2 : Callboard.Show( 11 ); break;
					case 3 : Callboard.Show( 9 ); break;
					case 4 : Callboard.Show( 10 ); break;
					case 6 : Callboard.Show( 163 ); break;
					case 7 : Callboard.Show( 478 ); break;
					// Password required: the message shows only after a password attempt, not
					// after the first try, and the input modal reopens with the room and role id
					// so the user can enter the password.
					case 8 : if (!TryJoinRoom) Callboard.Show( 486 ); var input = ModalMgr.Load( "Input" ) as InputModal; if ( input != null ) input.SetPassword( joinRoomRes.roomid, JoinRoleId ); break;
					case 9 : Callboard.Show( 528 ); break;
					case 10 : Callboard.Show( 599,new object[]{ 30 }); break;
					case 11 : Callboard.Show( 731 ); break;
					case 12 : Callboard.Show( 732 ); break;
					case 13 : Callboard.Show( 733 ); break;
					case 14 : Callboard.Show( 782 ); break;
				}
			}
			if ( onJoinFailed != null ) onJoinFailed();
		}
	}

	public static void Response( ScInviteRet ret )
	{
		switch ( ret.ret )
		{
			case 1 : Callboard.Show( 734 ); break;
			case 2 : Callboard.Show( 735 ); break;
			case 3 : Callboard.Show( 781 ); break;
		}
	}

	public static void Response( ScKickout kickout )
	{
		if ( onKickout != null ) onKickout();
		CurrentRoom.instance.Clear();
		Callboard.Show( 12 );
	}

	public static void Response( CsQuit csQuit )
	{
		if ( onQuit != null ) onQuit();
	}

	/// <summary>
	/// Removes the kicked player and, when one was found, names them in the notice. On the main UI
	/// scene the table window is loaded again.
	/// </summary>
	public static void Response( CsKickout kickout )
	{
		var playerInfo = CurrentRoom.instance.RemovePlayer( kickout.kickoutid );
		if ( playerInfo != null )
		{
			Callboard.Show( 7, playerInfo.playerInfo.prop.name );
		}
		if ( onRoomInfoChanged != null ) onRoomInfoChanged();

		if ( Application.loadedLevelName.Equals( "MainUI" ) )
		{
			WindowMgr.LoadWindow( "TableWindow" );
		}
	}

	/// <summary>
	/// On the main UI scene the table window is opened unless it is already showing; an owner value
	/// of -2 leaves the window untouched after the room info is stored.
	/// </summary>
	public static void Response( ScSyncRoomInfo roomInfo )
	{
		CurrentRoom.instance.SetRoomInfo( roomInfo );
		if ( onRoomInfoChanged != null ) onRoomInfoChanged();

		if ( Application.loadedLevelName.Equals( "MainUI" ) )
		{
			if ( roomInfo.owner == -2 ) return;
			Window activeWindow = WindowMgr.current;
			if ( activeWindow == null || !activeWindow.name.Equals( "TableWindow" ) )
			{
				WindowMgr.LoadWindow( "TableWindow" );
			}
		}
	}
	
	/// <summary>
	/// Same flow as the normal room sync, but it always opens the qualifying window and has no
	/// owner check.
	/// </summary>
	public static void Response( ScSyncRankRoomInfo roomInfo )
	{
		CurrentRoom.instance.SetRoomInfo( roomInfo );
		if ( onRoomInfoChanged != null ) onRoomInfoChanged();

		if ( Application.loadedLevelName.Equals( "MainUI" ) )
		{
			Window activeWindow = WindowMgr.current;
			if ( activeWindow == null || !activeWindow.name.Equals( "QualifyingWindow" ) )
			{
				WindowMgr.LoadWindow( "QualifyingWindow" );
			}
		}
	}

	public static void Response( ScChangeRoomInfo roomInfo )
	{
		CurrentRoom.instance.SynRoomInfo( roomInfo.roominfo );
		if ( onRoomInfoChanged != null ) onRoomInfoChanged();
	}

	/// <summary>
	/// Keeps line data in step with the reply. The array is reallocated only when the line count
	/// changes, and existing entries are updated in place, so objects that listeners hold stay
	/// valid.
	/// </summary>
	public static void Response( ScLineInfo lineInfo )
	{
		if ( lineItemData == null || lineItemData.Length != lineInfo.lineroomcount.Count )
		{
			lineItemData = new LineItemData[ lineInfo.lineroomcount.Count ];
		}
		for ( int i = 0; i < lineInfo.lineroomcount.Count; ++i )
		{
			var item = lineItemData[i];
			if ( item == null )
			{
				item = new LineItemData
				{
					roomCount = lineInfo.lineroomcount[i],
					maxRoom = CsGlobalConfig.instance.MAX_ROOM_COUNT,
					line = i,
				};
			}
			else
			{
				item.roomCount = lineInfo.lineroomcount[i];
				item.maxRoom = CsGlobalConfig.instance.MAX_ROOM_COUNT;
				item.line = i;
			}
			lineItemData[i] = item;
		}

		// When a listener exists it takes the data and no line is picked. Otherwise a pending
		// quick game picks a line and opens the lobby.
		if ( onLineInfo != null ) onLineInfo( lineItemData );
		else if ( quickGame && lineItemData.Length > 0 )
		{
			int index = 0;
			int secondPos = 2;
			currentLine = lineItemData[index].line;
			// Players above rank 19 start from index 2 when at least three lines exist.
			if ( UserManager.GetRank() > 19 && lineItemData.Length > 2 )
			{
				index = 2;
				secondPos = 3;
				currentLine = lineItemData[index].line;
			}
			// The start line counts as full when roomCount is at least maxRoom. The search then
			// takes the first later line that is more than half full: with maxRoom 50 and a full
			// start line, a line with 30 rooms (30 > 25) is picked. If none qualifies, the start
			// line stays selected.
			if ( lineItemData[index].roomCount > lineItemData[index].maxRoom - 1 )
			{
				for ( int i = secondPos; i < lineItemData.Length; i++ )
				{
					if ( lineItemData[i].roomCount > (lineItemData[i].maxRoom >> 1) )
					{
						currentLine = lineItemData[i].line;
						break;
					}
				}
			}

			WindowMgr.LoadWindow( "LobbyWindow" );
		}
		quickGame = false;
	}

	public static void Response( ScInviteInfo inviteInfo )
	{
		var invite = DialogMgr.queueDialog( "GameInvitation" ) as GameInvitation;
		if ( invite != null )
		{
			var item = new BattleInvitationItemData
			{
				roomid = inviteInfo.roomid,
				gamemode = inviteInfo.gamemode,
				roleid = inviteInfo.inviter,
				playerName = inviteInfo.inviterinfo.name,
				qualifying = -1,
				password = inviteInfo.pwd,
			};
			invite.Add( item );
		}
	}

	public static void Response( ScReject reject )
	{
		if ( FriendManager.isFriend( reject.rejector ) )
		{
			Callboard.Show( 14, FriendManager.getFriend( reject.rejector ).property.name );
		}
		else
		{
			Callboard.Show( 15 );
		}
	}

	public static void Response( ScSyncPlayerFlag playerFlag )
	{
		CurrentRoom.instance.SynPlayerFlag( playerFlag );
		if ( onRoomInfoChanged != null ) onRoomInfoChanged();
	}

	public static void Response( ScRemovePlayer removePlayer )
	{
		CurrentRoom.instance.RemovePlayer( removePlayer.roleid );
		if ( onRoomInfoChanged != null ) onRoomInfoChanged();
	}

	/// <summary>
	/// The role is removed before it is added, so a repeated add replaces the player rather than
	/// duplicating them.
	/// </summary>
	public static void Response( ScAddPlayer addPlayer )
	{
		CurrentRoom.instance.RemovePlayer( addPlayer.roleid );
		CurrentRoom.instance.AddPlayer( addPlayer.roleid, addPlayer.playerinfo, addPlayer.playergunparts );
		if ( onRoomInfoChanged != null ) onRoomInfoChanged();
	}

	/// <summary>
	/// The new owner's ready flag is cleared and the invitable flag set, and only if that player is
	/// in the local room data.
	/// </summary>
	public static void Response( ScOwnerChange ownerChange )
	{
		CurrentRoom.instance.owner = ownerChange.owner;
		var info = CurrentRoom.instance.getUserInfo( ownerChange.owner );
		if ( info != null )
		{
			info.playerInfo.flags &= ~PlayerInfo.READY;
			info.playerInfo.flags |= PlayerInfo.INVITEBLE;
		}
		if ( onRoomInfoChanged != null ) onRoomInfoChanged();
	}

	/// <summary>
	/// The result is stored before the close event is dispatched, so handlers of the event can read
	/// CurrentRoom.fightResult.
	/// </summary>
	public static void Response( ScFightResult fightResult )
	{
		CurrentRoom.fightResult = fightResult;
		EventManager.Dispatch( BattleEvent.Battle_Close, fightResult );
	}

	/// <summary>
	/// Code 0 is success: the stored detail's repair cost drops to 0 so the UI no longer offers the
	/// repair.
	/// </summary>
	public static void Response( ScRepareLastEquipsRet repareLastEquipsRet )
	{
		if ( repareLastEquipsRet.retcode == 0 )
		{
			Callboard.Show( 318 );

			if ( CurrentRoom.selfFightDetail != null )
				CurrentRoom.selfFightDetail.reparecost = 0;
			if ( onRepairLastEquip != null ) onRepairLastEquip();
		}
		else
			Callboard.Show( 319 );
	}

	/// <summary>
	/// Builds a repair-cost table keyed by item id; items with no dynamic depot entry are skipped.
	/// </summary>
	public static void Response( ScSelfFightDetail reward )
	{
		CurrentRoom.selfFightDetail = reward;
		CurrentRoom.equipRepairCost.Clear();
		foreach ( var drablePair in CurrentRoom.selfFightDetail.durableloss )
		{
			var dynamic = DepotManager.GetDynamic( drablePair.Key );
			if ( dynamic == null )
				continue;
			var data = GameData.instance.getItem( drablePair.Key );

			// Cost is durability lost, divided by 100, times the item's repair cost. Example:
			// durability 1000, current duration 700, repairCost 2 gives 300 / 100 * 2 = 6.
			CurrentRoom.equipRepairCost[drablePair.Key] = (data.durability - dynamic.duration) / 100 * data.repairCost;
		}
		if ( onSelfFightDetail != null )
			onSelfFightDetail();

		TalkingDataGA.OnEvent( "selfFightResult", new Dictionary<string, object>{
			{ "exp", reward.exp.ToString() },
			{ "bloodgem", reward.bloodgem.ToString() },
			{ "gold", reward.money.ToString() }
		} );
	}

	/// <summary>
	/// On success, analytics events are sent only for a positive exp or money bonus; any nonzero
	/// code shows a failure message.
	/// </summary>
	public static void Response( ScDoubleRewardRet doubleRewardRet )
	{
		if ( doubleRewardRet.retcode == 0 )
		{
			if ( onDoubleReward != null ) onDoubleReward();

			if ( doubleRewardRet.exp > 0 )
				TalkingDataGA.OnEvent( "addExp", new Dictionary<string, object>{ { "roomDouble", doubleRewardRet.exp.ToString() } } );
			if ( doubleRewardRet.money > 0 )
				TDGAItem.OnPurchase( "doubleReward", 1, 5 );
		}
		else Callboard.Show(29);
	}

	public static void RequestRoomList( int lineid )
	{
		GsServer.Instance.Send( new CsRoomList( lineid ) );
	}

	/// <summary>
	/// The full-line check runs only for a line index inside the known line data; any other index
	/// is sent to the server unchecked.
	/// </summary>
	public static void CreateRoom( int line )
	{
		if( lineItemData != null && 0 <= line && line < lineItemData.Length && lineItemData[line].Full )
		{
			Callboard.Show( 710 );
			return;
		}
		GsServer.Instance.Send( new CsCreateRoom( line ) );
	}

	public static void EnterEndlessLine()
	{
	}

	public static void CreateEndlessRoom()
	{
		GsServer.Instance.Send( new CsPveFight( CsGlobalConfig.instance.Configs.pveLevelIdEndless, 1 ) );
	}

	public static bool IsLeague { get { return CurrentRoom.lineid == 514; } }
	public static void WatchLeagueMatch( int teamId )
	{
		GsServer.Instance.Send( new CsLeagueWatch( teamId ) );
	}

	/// <summary>
	/// With check on, a locked room in the cached list opens the password input and sends nothing.
	/// An unlisted or unlocked room is joined with an empty password.
	/// </summary>
	public static void JoinRoom( int roomid, bool check = true )
	{
		if ( !check || CheckRoomEncrypt( roomid ) )
		{
			SetTryInfo( true, -1 );
			GsServer.Instance.Send( new CsJoinRoom( roomid, string.Empty ) );
		}
	}

	public static void JoinRoomByRoleId( int roleid )
	{
		SetTryInfo( true, roleid );
		GsServer.Instance.Send( new CsJoinFriendRoom( roleid, string.Empty ) );
	}

	/// <summary>
	/// Returns true when the room is not cached or not locked, so a join goes ahead without a
	/// password.
	/// </summary>
	static bool CheckRoomEncrypt( int roomid )
	{
		foreach ( var item in roomDataList )
		{
			if ( item.roomid == roomid )
			{
				if ( item.locked )
				{
					var input = ModalMgr.Load("Input") as InputModal;
					if ( input != null ) input.SetPassword( roomid );
					return false;
				}
				break;
			}
		}
		return true;
	}

	static void SetTryInfo( bool trying, int roleid )
	{
		TryJoinRoom = trying;
		JoinRoleId = roleid;
	}

	/// <summary>
	/// Marks this as a password attempt, so a password-required reply shows its message.
	/// </summary>
	public static void JoinRoomPassword( int roomid, string password )
	{
		SetTryInfo( false, -1 );
		GsServer.Instance.Send( new CsJoinRoom( roomid, password ) );
	}

	public static void JoinFriendRoomPassword( int roleid, string password )
	{
		SetTryInfo( false, roleid );
		GsServer.Instance.Send( new CsJoinFriendRoom( roleid, password ) );
	}

	public static void EncryptRoom( int roomid, string password )
	{
		GsServer.Instance.Send( new CsRoomPassword( roomid, password ) );
	}

	/// <summary>
	/// Sets or clears only the watch-limit bit and leaves the others alone. The XOR runs only when
	/// the bit is set, so it always clears it. The local room info changes before the request is
	/// sent.
	/// </summary>
	public static void LimitWatch( bool limit )
	{
		int flags = CurrentRoom.instance.roomInfo.flags;
		int laststate = flags & RoomInfo.FLAG_WATCH_LIMIT;
		if ( limit && laststate == 0 )
			flags |= RoomInfo.FLAG_WATCH_LIMIT;
		else if ( !limit && laststate != 0 )
			flags ^= RoomInfo.FLAG_WATCH_LIMIT;
		CurrentRoom.instance.roomInfo.flags = flags;

		GsServer.Instance.Send( new CsChangeRoomInfo( CurrentRoom.instance.roomInfo, CurrentRoom.instance.id ) );
	}

	/// <summary>
	/// Only the local title is changed before the whole room info is sent for the current room id.
	/// </summary>
	public static void ChangeTitle( int roomid, string title )
	{
		CurrentRoom.instance.roomInfo.title = title;
		GsServer.Instance.Send( new CsChangeRoomInfo( CurrentRoom.instance.roomInfo, CurrentRoom.instance.id ) );
	}

	public static void Kickout( int roomid, int roleid )
	{
		GsServer.Instance.Send( new CsKickout( roomid, roleid ) );
	}

	public static void Invite( int roleid, int roomid )
	{
		GsServer.Instance.Send( new CsInvite( roleid, roomid ) );
	}

	public static void Reject( int inviter )
	{
		GsServer.Instance.Send( new CsReject( inviter ) );
	}

	/// <summary>
	/// A quick request is ignored while a previous quick request is still waiting for its line-info
	/// reply.
	/// </summary>
	public static void ShowLine( bool quick = false )
	{
		if ( quick && quickGame ) return;
		quickGame = quick;
		GsServer.Instance.Send( new CsShowLineStatus() );
	}
	public static void Ready( int ready, int roomid )
	{
		GsServer.Instance.Send( new CsSetReadyState( ready, roomid ) );
	}

	/// <summary>
	/// Sends a new RoomInfo built from the arguments; CurrentRoom is not changed here, so fields
	/// not set are left at their defaults in the request.
	/// </summary>
	public static void ChangeRoom( int roomid, int gamemode, int playerlimit, int mapid, int flag )
	{
		var room = new RoomInfo { mapid = mapid, playerlimits = playerlimit, flags = flag, gamemode = gamemode };
		GsServer.Instance.Send( new CsChangeRoomInfo( room, roomid ) );
	}

	public static void ChangeRoom()
	{
		GsServer.Instance.Send( new CsChangeRoomInfo( CurrentRoom.instance.roomInfo, CurrentRoom.instance.id ) );
	}
	/// <summary>
	/// Replaces all flags with just these two bits. For example, joinable true and autoaim false
	/// gives 2, and any other bit set before is dropped.
	/// </summary>
	public static void ChangeFlags( bool joinable, bool autoaim )
	{
		int flag = ( joinable ? 2 : 0 ) | ( autoaim ? 8 : 0 );
		CurrentRoom.instance.roomInfo.flags = flag;

		GsServer.Instance.Send( new CsChangeRoomInfo( CurrentRoom.instance.roomInfo, CurrentRoom.instance.id ) );
	}

	/// <summary>
	/// Sets or clears the given mask bits and keeps all the rest.
	/// </summary>
	public static void ChangeFlag( int flag, bool active )
	{
		if ( active )
		{
			CurrentRoom.instance.roomInfo.flags |= flag;
		}
		else
		{
			CurrentRoom.instance.roomInfo.flags &= ~flag;
		}

		GsServer.Instance.Send( new CsChangeRoomInfo( CurrentRoom.instance.roomInfo, CurrentRoom.instance.id ) );
	}

	public static void EnableInvite( int roleid, int enable, int roomid )
	{
		GsServer.Instance.Send( new CsEnableInvite( roleid, enable, roomid ) );
	}

	/// <summary>
	/// Spectators send the leave-watch request and players send a quit; the spectator ready state
	/// is reset either way.
	/// </summary>
	public static void Quit( int roomid )
	{
		if( CurrentRoom.instance.isObserver )
		{
			GsServer.Instance.Send( new CsQuitWatchRoom( roomid ) );
		}
		else
		{
			GsServer.Instance.Send( new CsQuit( roomid, (int)Reason.QUIT ) );
		}
		watchReady = 0;
	}

	public static void ChangeSide( int sideid, int roomid )
	{
		GsServer.Instance.Send( new CsChangeSide( sideid, roomid ) );
	}

	public static void DoubleReward()
	{
		GsServer.Instance.Send( new CsDoubleReward() );
	}

	public static void RepairLastEquips()
	{
		GsServer.Instance.Send( new CsRepareLastEquips() );
	}

	public static void Response( ScFightItemCost cost )
	{
		foreach(var pair in cost.cost)
		{
			var data = GameData.instance.getItem( pair.Key );
			TDGAItem.OnUse( DepotManager.getItemIdentifyName( data ), pair.Value );
		}
	}

	public static void CountDown()
	{
		if ( OnCountDown != null ) OnCountDown();
	}

	/// <summary>
	/// Messages for a room other than the current one are dropped.
	/// </summary>
	public static void Response( ChatMessageInTeam core )
	{
		if ( CurrentRoom.instance.id != core.roomid ) return;
		if ( onTeamMessage != null ) onTeamMessage( core.roleid, core.content );
	}
	
	public static int watchReady { get; private set; }
	public static int watchMixim { get; private set; }
	public static int watchCurrent { get; private set; }
	public static void ClearWatch()
	{
		watchReady = 0;
	}

	public static void WatchRoomByID( int roleId )
	{
		GsServer.Instance.Send( new CsWatchFriendRoom( roleId ) );
	}

	public static void WatchRoom( int roomid, string pass )
	{
		GsServer.Instance.Send( new CsWatchRoom( roomid, pass ) );
	}

	public static void WatchReady( int roomid, int ready )
	{
		GsServer.Instance.Send( new CsWatchReady( roomid, ready ) );
	}





	//-----------观战相关-------------------------------
	public static void Response( ScWatchRoomRes res )
	{
		switch ( res.retcode )
		{
			case 1:
				Callboard.Show( 515 );
				break;
			case 2:
				if ( CurrentRoom.instance.id == res.roomid )
				{
					// When the watch battle close call returns true, the method returns early and
					// WatchRoomRes is not raised.
					if( ClientManager.WatchBattleClose() )
					{
						return;
					}

					Callboard.Show( 516 );
					Window activeWindow = WindowMgr.current;
					if ( activeWindow != null && activeWindow.name.Equals( "TableWindow" ) )
					{
						WindowMgr.GoBack();
					}
				}

				break;
			case 3:


				break;
			case 7 :
				Callboard.Show( 30010 );
				break;
		}

		if ( WatchRoomRes != null )
		{
			WatchRoomRes( res.roomid, res.retcode );
		}

	}

	/// <summary>
	/// Ready changes apply only for the room currently held.
	/// </summary>
	public static void Response( ScWatchReady watch )
	{
		if ( CurrentRoom.instance.id == watch.roomid )
		{
			watchReady = watch.ready;
			if ( WatchReadyChanged != null ) WatchReadyChanged();
		}
	}
	/// <summary>
	/// Adopts the watched room's id, stores the spectator count and maximum, and hides the wait
	/// modal.
	/// </summary>
	public static void Response( ScWatchRoomSyncInfo info )
	{
		CurrentRoom.instance.id = info.roomid;
		watchMixim = info.maxnum;
		watchCurrent = info.currnum;
		if ( WatchInfoChanged != null ) WatchInfoChanged();

		ModalMgr.Hide("OBWait");
	}
	/// <summary>
	/// One shared instance whose fields are overwritten on each update, so references that UI code
	/// holds stay current.
	/// </summary>
	public static readonly com.syvanex.fight.ScWaitWatchInfo WaitInfo = new com.syvanex.fight.ScWaitWatchInfo();
	public static void Response( com.syvanex.fight.ScWaitWatchInfo info )
	{
		WaitInfo.roomid = info.roomid;
		WaitInfo.waitnum = info.waitnum;
		WaitInfo.position = info.position;
		WaitInfo.priornum = info.priornum;

		if ( WaitInfoChanged != null ) WaitInfoChanged( true );
	}
	public static void Response( com.syvanex.fight.ScCancelWaitWatch wait )
	{
		if ( WaitInfoChanged != null ) WaitInfoChanged( false );
	}
	public static int WinPoint { get; private set; }
	public static Dictionary<int, Property> Winners = new Dictionary<int, Property>();
	public static int WinPrize { get; private set; }
	public static int PrizeTime { get; private set; }
	/// <summary>
	/// Stores the broadcast's point, prize and winners, then queues the result dialog; Winners now
	/// refers to the broadcast's own dictionary.
	/// </summary>
	public static void Response( ScSuperRankEndBrd brd )
	{
		WinPoint = brd.winpoint;
		Winners = brd.winners;
		WinPrize = brd.itemid;
		PrizeTime = brd.itemtime;
		DialogMgr.queueDialog( "MatchResult" );
	}
	public static int WeekPoint
	{
		get
		{
			return SuperRank != null ? SuperRank.weekpoint : 0;
		}
	}
	public static int MatchPoint
	{
		get
		{
			return MatchManager.Detail != null ? MatchManager.Detail.point : 0;
		}
	}
	/// <summary>
	/// Falls back to 5 remaining fights when no match detail has arrived.
	/// </summary>
	public static int MatchRemain
	{
		get
		{
			return MatchManager.Detail != null ? MatchManager.Detail.leftfightnum : 5;
		}
	}
	public static int Wins
	{
		get
		{
			return SuperRank != null ? SuperRank.win : 0;
		}
	}
	public static ScSuperRankPointSync SuperRank { get; private set; }
	public static void Response(ScSuperRankPointSync sync)
	{
		SuperRank = sync;
		if ( SuperRankSync != null ) SuperRankSync();
	}

	public static void Response(ScBuffList list)
	{
		CurrentRoom.instance.SynBuff(list.roleid,list.buffs);
		if ( BuffListChanged != null ) BuffListChanged( list.roleid );
	}
	public static void AddBuff( int buffid )
	{
		GsServer.Instance.Send( new CsAddBuff( CurrentRoom.instance.id, buffid ) );
	}

	/// <summary>
	/// Buff changes for the local user also adjust the room account: adding passes the prop's gem,
	/// blood gem and gold amounts as they are, and removing passes them negated.
	/// </summary>
	public static void Response( ScAddBuff add )
	{
		CurrentRoom.instance.AddBuff( add.roleid, add.buffid );
		if ( UserManager.isOwner( add.roleid ) ) AccountChange( add.buffid, true );
		if ( BuffChanged != null ) BuffChanged.Invoke( add.roleid, add.buffid, true );
	}

	public static void RemoveBuff( int buffid )
	{
		GsServer.Instance.Send( new CsRemoveBuff( CurrentRoom.instance.id, buffid ) );
	}

	public static void Response( ScRemoveBuff remove )
	{
		CurrentRoom.instance.RemoveBuff( remove.roleid, remove.buffid );
		if ( UserManager.isOwner( remove.roleid ) ) AccountChange( remove.buffid, false );
		if ( BuffChanged != null ) BuffChanged.Invoke( remove.roleid, remove.buffid, false );
	}

	public static void NotifyBuffs( int roleid )
	{
		if ( BuffListChanged != null ) BuffListChanged( roleid );
	}

	/// <summary>
	/// Props with no initial data change nothing.
	/// </summary>
	static void AccountChange( int propid, bool deduct )
	{
		var prop = GameData.instance.GetInitialProp( propid );
		if ( prop == null ) return;
		if ( deduct )
		{
			CurrentRoom.instance.Account.Change( prop.gem, prop.bloodGem, prop.gold );
		}
		else
		{
			CurrentRoom.instance.Account.Change( -prop.gem, -prop.bloodGem, -prop.gold );
		}
	}
	public static void Response( ScPVEFightResult res )
	{
		CurrentRoom.PVEFightResult = res;
		EventManager.Dispatch( BattleEvent.Battle_Close, res );
	}

	/// <summary>
	/// Ignored when no room info is held. If the reward dialog is not showing it is loaded; if it
	/// is, listeners are told to refresh.
	/// </summary>
	public static void Response( ScPVESelfFightDetail detail )
	{
		if ( CurrentRoom.instance.roomInfo == null ) return;
		CurrentRoom.PVESelfFightDetail = detail;
		CurrentRoom.PVE_LevelId = CurrentRoom.instance.levelid;
		CurrentRoom.equipRepairCost.Clear();

		var dialog = DialogMgr.currentDialog;
		if ( dialog == null || !dialog.name.Equals( "PvEReward" ) )
		{
			DialogMgr.Load( "PvEReward" );
		}
		else if ( onSelfFightDetail != null )
		{
			onSelfFightDetail();
		}
	}



	public static void Response( ScHideFightResult res )
	{
		CurrentRoom.HideFightResult = res;
		EventManager.Dispatch( BattleEvent.Battle_Close, res );
	}

	/// <summary>
	/// Same pattern as the PvE detail, with the seek reward dialog and without a level id or repair
	/// costs.
	/// </summary>
	public static void Response( ScHideSelfFightDetail detail )
	{
		if ( CurrentRoom.instance.roomInfo == null ) return;
		CurrentRoom.HideSelfFightDetail = detail;

		var dialog = DialogMgr.currentDialog;
		if ( dialog == null || !dialog.name.Equals( "SeekRewardDialog" ) )
		{
			DialogMgr.Load( "SeekRewardDialog" );
		}
		else if ( onSelfFightDetail != null )
		{
			onSelfFightDetail();
		}
	}
	public static int PveRefreshTimes { get; private set; }
	public static int PveRewardTimes { get; private set; }
	public static void Response( ScPveRewardTimes times )
	{
		PveRewardTimes = times.num;
		PveRefreshTimes = times.canrefreshtimes;
		if ( PveRewardTimeChanged != null )
			PveRewardTimeChanged( times.num );
	}
	public static void Response( ScBuyPveRewardTimes times )
	{
		if ( times.res == 0 )
		{
			Callboard.Show( TextPool.GetConcept( 117 ) );
		}
	}

    /// <summary>
    /// Guards against overlapping lottery requests; it is set when a request is sent and cleared by
    /// the reply or by ClearLotteryReward.
    /// </summary>
    public static bool PveLotteryRequesting = false;
	public static void Response( ScPveLotteryReward reward )
	{
		PveLotteryRequesting = false;
		if ( reward.res > 0 )
		{
			// A positive result counts as a win; the remaining count drops only for type 1
			// requests.
			if ( PveLotteryRequestType == 1 ) PveLotteryRewardTimes--;
			if ( PveLotteryRewarded != null )
				PveLotteryRewarded( reward.res );
		}
		else
		{
			switch ( reward.res )
			{
				case -1 : Callboard.Show( 686 ); break;
				case -2 : Callboard.Show( 30 ); break;
			}
		}
    }
	public static int PveLotteryRewardTimes = 0;
	public static int PveLotteryRequestType = 1;
	/// <summary>
	/// Returns false and sends nothing while an earlier request is awaiting its reply.
	/// </summary>
	public static bool RequestLotteryReward( int type )
	{
		if ( !PveLotteryRequesting )
		{
            PveLotteryRequesting = true;
			PveLotteryRequestType = type;
			GsServer.Instance.Send( new CsPveLotteryReward( type ) );
			return true;
		}
		return false;
	}
	public static void ClearLotteryReward()
	{
		PveLotteryRewardTimes = 0;
		PveLotteryRequesting = false;
		PveLotteryRequestType = 1;
	}

	/// <summary>
	/// Endless PvE uses the same flow as normal PvE but stores the endless detail and opens the
	/// endless reward dialog.
	/// </summary>
	public static void Response( ScEndlessPVESelfFightDetail detail )
	{
		if ( CurrentRoom.instance.roomInfo == null ) return;
		CurrentRoom.PVEEndlessSelfDetail = detail;
		CurrentRoom.PVE_LevelId = CurrentRoom.instance.levelid;
		CurrentRoom.equipRepairCost.Clear();

		var dialog = DialogMgr.currentDialog;
		if ( dialog == null || !dialog.name.Equals( "EndlessReward" ) )
		{
			DialogMgr.Load( "EndlessReward" );
		}
		else if ( onSelfFightDetail != null )
		{
			onSelfFightDetail();
		}
	}

	//------------------跨服相关---------------
	public static void Response( ScLoginRoom login )
	{
		UserManager.ResetCrossData();

		LoginRoom( login.roomid, login.levelid, login.ip, login.port, login.token );
	}
	/// <summary>
	/// The replacement id is stored only when LoginRoom accepted the room.
	/// </summary>
	public static void Response( ScLoginRoomWithId login )
	{
		UserManager.ResetCrossData();

		if ( LoginRoom( login.roomid, login.levelid, login.ip, login.port, login.token ) )
		{
			UserManager.UserReplaceId = login.replaceid;
		}
	}
	/// <summary>
	/// If no room info is held or the room id differs, the client quits that room with a disconnect
	/// reason and returns false. Otherwise it stores the room server login data only when not yet
	/// connected, sets the map from the level's rule and starts loading the level.
	/// </summary>
	static bool LoginRoom( int roomid, int levelid, string ip, int port, Octets token )
	{
		var room = CurrentRoom.instance;
		if ( room.roomInfo == null || room.id != roomid )
		{
			GsServer.Instance.Send( new CsQuit( roomid, (int)Reason.DISCONNECT ) );
			return false;
		}

		if ( !RoomServer.Instance.IsConnected )
		{
			RoomServer.Instance.SetLoginInfo( ip, port, token );
			if ( RankManager.isRanking() )
			{
				TalkingDataGA.OnEvent( "startRank", RankManager.isOwner().ToString() );
			}
			else
			{ 
				bool isHomeowner = CurrentRoom.instance.isOwner( UserManager.GetUserId() );
				TalkingDataGA.OnEvent( "startRoom", isHomeowner.ToString() );
			}
		}
		
		var rule = CsGameRuleMgr.instance.getRule( levelid );
		CurrentRoom.instance.mapid = rule.mapId;
		ClientManager.LoadLevelAsync();
		
		return true;
	}

	
	public static void MappingRoom( int modeid, int mapid, int equiplimit, int create, int line )
	{
		GsServer.Instance.Send( new CsQuickJoinCrossRoom( mapid, modeid, equiplimit, create, line ) );
	}
	
	/// <summary>
	/// Stored as an absolute end time on the real-time clock. Set 60 at time 100 and the end is
	/// 160; reading at time 130 returns 30. After the end the value is negative.
	/// </summary>
	public static float RankForbidTime
	{
		get { return rank_forbid_end - Time.realtimeSinceStartup; }
		set { rank_forbid_end = Time.realtimeSinceStartup + value; }
	}
	
	static float rank_forbid_end = 0;

	public  static void RankHistory() { GsServer.Instance.Send( new CsRankHistory() ); }
	public readonly static Dictionary<int, int> rankhistory  = new Dictionary<int, int>();

	/// <summary>
	/// The table is cleared before refilling, so entries missing from the reply are removed.
	/// </summary>
	public static void Response( ScRankHistory history )
	{
		rankhistory.Clear();
		foreach ( var info in history.infos ) rankhistory[info.Key] = info.Value;
		if ( RankHistoryReady != null ) RankHistoryReady();
	}
	public static void Response( ScRankForbid forbid )
	{
		RankForbidTime = forbid.remaintime;
	}
    /// <summary>
    /// Shared instance updated in place by each reset broadcast; Initialize zeroes both points.
    /// </summary>
    public readonly static ScRankResetPoint ResetPoint = new ScRankResetPoint(0,0);
	public static void Response( ScRankResetPoint reset )
	{
		ResetPoint.prevpoint = reset.prevpoint;
		ResetPoint.currpoint = reset.currpoint;
		DialogMgr.queueDialog( "TierSeasonResult" );
	}

	/// <summary>
	/// While a ban has time remaining, the ban dialog is opened and false is returned.
	/// </summary>
	public static bool IsRankOpen()
	{
		if ( RankForbidTime > 0 )
		{
			DialogMgr.Load( "BanDialog" );
			return false;
		}
		return true;
	}
}
