/*
 * Debug buttons that add or remove robot players on the blue and red sides, announcing each change
 * on the Callboard. Each side is held between one and four records as counted by VirtualServer.
 * Adds stop at four, removes stop at one, and AddAll tops both sides up to four.
 */
using UnityEngine;

/// <summary>
/// 游戏界面上方便调试加入机器人数量的东西
/// </summary>
public class RobotOption : MonoBehaviour 
{
	public GameObject addAlliance;
	public GameObject removeAlliance;
	public GameObject addRebel;
	public GameObject removeRebel;
	public GameObject addAll;
	
	public void Awake()
	{
		UIEventListener.Get(addAlliance.gameObject).onClick += AddAlliance;
		UIEventListener.Get(removeAlliance.gameObject).onClick += RemoveAlliance;
		UIEventListener.Get(addRebel.gameObject).onClick += AddRebel;
		UIEventListener.Get(removeRebel.gameObject).onClick += RemoveRebel;
		UIEventListener.Get(addAll.gameObject).onClick += AddAll;
	}
	
	void AddAlliance(GameObject go)
	{
		if (VirtualServer.allianceRecords.Count < 4) AddRobot(PlayerManager.SIDE_BLUE);
	}

	void RemoveAlliance(GameObject go)
	{
		if (VirtualServer.allianceRecords.Count > 1) 
		{
			// FightServer picks which record leaves; a null result shows no message.
			PlayerRecord record = FightServer.Instance.RemoveAnyTime(PlayerManager.SIDE_BLUE);
			if (record != null)
			{
				Callboard.Show(381, record.name);
			}
		}
	}

	void AddRebel(GameObject go)
	{
		if (VirtualServer.rebelRecords.Count < 4) AddRobot(PlayerManager.SIDE_RED);
	}

	void RemoveRebel(GameObject go)
	{
		if (VirtualServer.rebelRecords.Count > 1)
		{
			PlayerRecord record = FightServer.Instance.RemoveAnyTime(PlayerManager.SIDE_RED);
			if (record != null)
			{
				Callboard.Show(383, record.name);
			}
		}
	}

	void AddAll(GameObject go)
	{
		// The count is taken once before the loop, so with 1 blue record it adds exactly 3. A side
		// already above four gives a negative count and adds none.
		int count = 4 - VirtualServer.allianceRecords.Count;
		for (int i = 0; i < count; ++i)
		{
			AddRobot(PlayerManager.SIDE_BLUE);
		}
		
		count = 4 - VirtualServer.rebelRecords.Count;
		for (int i = 0; i < count; ++i)
		{
			AddRobot(PlayerManager.SIDE_RED);
		}
	}
	
	private void AddRobot(int side)
	{
		// Picks a random prototype for the side, registers the robot's data and spawns it in the
		// fight, then posts that side's join message. Any other side value spawns with no message.
		int prototype = OfflineAssist.RandomPrototype(side);
		var data = OfflineData.AddRobot(prototype, side);
		FightServer.Instance.BornAnyTime(data);
		
		switch (side)
		{
		case PlayerManager.SIDE_BLUE:
			Callboard.Show(380, data.name);
			break;
		case PlayerManager.SIDE_RED:
			Callboard.Show(382, data.name);
			break;
		case PlayerManager.SIDE_BISH:
			Callboard.Show(384, data.name);
			break;
		}
	}
}
