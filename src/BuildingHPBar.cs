/*
 * Tracks the health of the player entry whose roleid is -5, and is active only when the game mode
 * is 15. The static instance lets Show be called from outside while the bar exists. ShowBoss sets
 * up the BloodBar. Player_Dead and Player_Injure events, filtered by GetBuilding, then move it
 * toward zero and hide the panel.
 */
using UnityEngine;

public class BuildingHPBar : MonoBehaviour
{
    public Transform panel;
    public BloodBar bloodBar;
    public int pipes = 2;
    private static BuildingHPBar instance;
    
    protected void Awake()
    {
        // Static handle used by Show. OnDestroy clears it, so Show does nothing once the bar is
        // gone.
        instance = this;
        gameObject.SetActive(client.DataPool.GameMode == 15);
    }

    protected void OnDestroy()
    {
        instance = null;
    }

    protected void OnEnable()
    {
        EventManager.AddListener(BattleEvent.Player_Dead, OnPlayerDead);
        EventManager.AddListener(BattleEvent.Player_Injure, OnPlayerInjure);
        ShowBoss(client.DataPool.GetPlayerData(-5));
    }

    protected void OnDisable()
    {
        EventManager.RemoveListener(BattleEvent.Player_Dead, OnPlayerDead);
        EventManager.RemoveListener(BattleEvent.Player_Injure, OnPlayerInjure);
    }

    public static void Show(client.data.PlayerData data)
    {
        if (instance != null)
        {
            instance.ShowBoss(data);
        }
    }

    private void ShowBoss(client.data.PlayerData data)
    {
        if (data != null)
        {
            panel.gameObject.SetActive(true);
            // hpmax is split into `pipes` equal segments, and integer division drops the
            // remainder. For example, hpmax 1001 with 2 pipes gives segments of 500 and a max of
            // 1000.
            int value = (int)data.hpmax / pipes;
            int max = value * pipes;
            bloodBar.Init(max, value, (int)data.hp);
            // Called on every ShowBoss that finds health below half, not only on the first
            // crossing.
            if (data.HpRate < 0.5f)
            {
                PVE_Building.Broken();
            }
        }
    }

    private void OnPlayerDead(GameEvent e)
    {
        var data = GetBuilding(e);
        if (data != null)
        {
            bloodBar.ChangeTo(0);
        }
    }

    private void OnPlayerInjure(GameEvent e)
    {
        client.data.PlayerData data = GetBuilding(e);
        if (data != null)
        {
            bloodBar.ChangeTo((int)data.hp);
            // The panel is hidden at zero or below. Player_Dead only drains the bar and leaves the
            // panel visible.
            if (data.hp <= 0)
            {
                panel.gameObject.SetActive(false);
            }
        }
    }

    private static client.data.PlayerData GetBuilding(GameEvent e)
    {
        client.data.PlayerData data = e.data as client.data.PlayerData;
        return (data != null && data.roleid == -5) ? data : null;
    }
}
