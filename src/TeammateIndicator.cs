/*
 * Panel listing the human teammates in PvE modes, sorted by score, with an optional buff sprite.
 * It starts inactive. The static Show and Hide tween it in or out only when an instance exists and
 * the mode is PvE. Rows refresh after the forward tween finishes, and on score changes or player
 * birth and death events while the panel is tweened forward. Handlers are attached in OnEnable and
 * removed in OnDisable.
 */
using client;
using client.data;
using com.syvanex.gclient;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeammateIndicator : TweenPanel
{
    public TeammateUnit[] teammates;

    public GameObject buffObj;
    public UISprite buff_val;

    private static TeammateIndicator instance;
    private static bool isPvE;

    protected override void Awake()
    {
        base.Awake();
        instance = this;

        // Starts hidden with the tween stopped until Show is called.
        tween.enabled = false;
        gameObject.SetActive(false);

        int mode = DataPool.GameMode;
        isPvE = Judger.IsPvE(mode);
        // The buff display exists only in game mode 12.
        buffObj.SetActive(mode == 12);

        for (int i = 0; i < teammates.Length; ++i)
            teammates[i].Flush(null);
    }

    protected void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Hide the base Show/Hide with static versions that do nothing outside PvE or before Awake.
    /// </summary>
    public static new void Show()
    {
        if (instance != null && isPvE)
            instance.Show(true);
    }

    public static new void Hide()
    {
        if (instance != null && isPvE)
            instance.Show(false);
    }

    /// <summary>
    /// Rows are only rebuilt after showing, not after hiding.
    /// </summary>
    protected override void OnFinished(UITweener tweener)
    {
        base.OnFinished(tweener);
        if (tweener.isForward)
            Refresh();
    }

    protected void OnEnable()
    {
        ClientManager.ScoreChanged += OnScoreChanged;
        EventManager.AddListener(BattleEvent.Player_Born, OnPlayerUpdate);
        EventManager.AddListener(BattleEvent.Player_Dead, OnPlayerUpdate);
    }

    protected void OnDisable()
    {
        ClientManager.ScoreChanged -= OnScoreChanged;
        EventManager.RemoveListener(BattleEvent.Player_Born, OnPlayerUpdate);
        EventManager.RemoveListener(BattleEvent.Player_Dead, OnPlayerUpdate);
    }

    private void OnScoreChanged(int roleid, int scr)
    {
        if (tween.isForward)
            Refresh();
    }

    private void OnBuffChanged(int val)
    {
        if (buff_val.gameObject.activeInHierarchy)
        {
            // The buff sprite picks from four images by player count. With 6 players it uses
            // AW_PlayerVal4, and with 0 it uses AW_PlayerVal1.
            val = Mathf.Clamp(val, 1, 4);
            buff_val.spriteName = string.Format("AW_PlayerVal{0}", val);
        }
    }

    private void OnPlayerUpdate(GameEvent e)
    {
        if (tween.isForward)
            Refresh();
    }

    /// <summary>
    /// Fills rows with humans in descending score and clears the unused rows. Teammates beyond the
    /// row count are left out. Then it updates the buff from the player count.
    /// </summary>
    private void Refresh()
    {
        List<PlayerData> datas = DataPool.GetPlayerDatas(PlayerType.Human, false);
        datas.Sort(Compare);

        int i = 0;
        for (; i < datas.Count && i < teammates.Length; ++i)
            teammates[i].Flush(datas[i]);
        for (; i < teammates.Length; ++i)
            teammates[i].Flush(null);

        OnBuffChanged(datas.Count);
    }

    /// <summary>
    /// Orders by score descending. Comparing scores 30 and 50 returns 20, so the 50 goes first.
    /// </summary>
    private static int Compare(PlayerData data1, PlayerData data2)
    {
        return data2.score - data1.score;
    }
}
