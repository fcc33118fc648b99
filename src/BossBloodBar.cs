/*
 * Shows the boss's name and health bar in PvE only, deactivating itself otherwise. While enabled
 * it listens to born, dead and injure battle events, filters each to the boss by role id, and
 * shows, updates or hides the panel; enabling also tries to show the boss straight from the data
 * pool.
 */
using UnityEngine;

public class BossBloodBar : MonoBehaviour {
	public UILabel bossLabel;
	public BloodBar bloodBar;

	private Transform panel;
	
	protected void Awake() {
		gameObject.SetActive(client.DataPool.IsPvEMode);
		panel = transform.FindChild("Panel");
		panel.gameObject.SetActive(false);
	}

	protected void OnEnable() {
		EventManager.AddListener(BattleEvent.Player_Born, OnPlayerBorn);
		EventManager.AddListener(BattleEvent.Player_Dead, OnPlayerDead);
		EventManager.AddListener(BattleEvent.Player_Injure, OnPlayerInjure);
		ShowBoss(client.DataPool.GetPlayerData(client.DataPool.MonsterBossId));
	}
	
	protected void OnDisable() {
		EventManager.RemoveListener(BattleEvent.Player_Born, OnPlayerBorn);
		EventManager.RemoveListener(BattleEvent.Player_Dead, OnPlayerDead);
		EventManager.RemoveListener(BattleEvent.Player_Injure, OnPlayerInjure);
	}

	private void OnPlayerBorn(GameEvent e) {
		ShowBoss(GetBossData(e));
	}

	private void ShowBoss(client.data.PlayerData data) {
		if(data != null) {
			panel.gameObject.SetActive(true);
			bossLabel.text = data.name;
			
			// blockmax is a fifth of max health and hpmax is rounded down to five times it; e.g.
			// 1234 gives 246 and 1230.
			int blockmax = (int)data.hpmax / 5;
			int hpmax = blockmax * 5;

			bloodBar.Init(hpmax, blockmax, (int)data.hp);
		}
	}
	
	private void OnPlayerDead(GameEvent e) {
		var data = GetBossData(e);
		if(data != null) {
			bloodBar.ChangeTo(0);
			panel.gameObject.SetActive(false);
		}
	}

	private void OnPlayerInjure(GameEvent e) {
		var data = GetBossData(e);
		if(data != null) {
			bloodBar.ChangeTo((int)data.hp);
			
			// Health at or below zero hides the panel here too, not only on the dead event.
			if(data.hp <= 0f) {
				panel.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Returns null for events without PlayerData or for another role, so every handler ignores
	/// them.
	/// </summary>
	private static client.data.PlayerData GetBossData(GameEvent e) {
		client.data.PlayerData data = e.data as client.data.PlayerData;
		return data != null && data.roleid == client.DataPool.MonsterBossId ? data : null;
	}
}
