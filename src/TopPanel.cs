/*
 * Drives the battle HUD's top bar. Awake subscribes to battle events for score, diamonds, energy,
 * the round countdown and both teams' scores, and OnDestroy removes them, so updates still arrive
 * while the bar is disabled. Awake shows the blood gem and energy bars only outside biochem, PvE
 * and hide-and-seek modes. OnEnable hooks the voice, player-view and zombie-change callbacks and
 * refreshes which bio level bar is visible. Holding the voice button records for up to ten
 * seconds. PVEKillNotice, in the same file, pops up the PvE kill combo count.
 */
using System.Collections;
using System.Collections.Generic;
using client;
using com.syvanex.io;
using client.data;
using com.syvanex.data;
using UnityEngine;
using System.Globalization;

public class TopPanel : MonoBehaviour {

    #region sans
    public GameObject bloodGemBar;
    public CountAnimation bloodGem;
    public CountAnimation star;
    public ScoreBoardMgr scoreBoardMgr;
    public EnergyBar mEnergyBar;
    public UIButton openRecord;
    public GameOption gameOption;
    public ParticleSystemController effectMoney;
    #endregion

    /// <summary>
    /// Holds the last accepted energy, which is meaningful only once energySet is true.
    /// </summary>
    private Energy lastEnergy;

    private bool energySet = false;

    public UIButton recordVoice;
    public UILabel recordLength;
    public GameObject recordGo;

    public BioLevelBar humanBioBar;
    public BioLevelBar zombieBioBar;

    public PVEPropBuff pveBuff;
    public HeroLevelBar heroLevelBar;
    public SeekStar seekStar;

    /// <summary>
    /// Time of the last release. A new press within one second of it is ignored.
    /// </summary>
    private float lastAudioRecordTime = 0f;

    public void Awake() {
        EventManager.AddListener(BattleEvent.Data_User_Score, onDataUserScore);
        EventManager.AddListener(BattleEvent.Data_User_Diamond, onDataUserDiamond);
        EventManager.AddListener(BattleEvent.Data_User_Power, onDataUserPower);
        EventManager.AddListener(BattleEvent.CountDown_Round, onCountDownRound);
        EventManager.AddListener(BattleEvent.Data_Score_Both, onBothScoreChange);
        EventManager.AddListener(BattleEvent.Data_Plus_Score, onDataPlusScore);

        HtmlEngineMgr.instance.fontFace = CsGlobalConfig.GetGameUISettings().FontFace;
        HtmlEngineMgr.instance.fontSize = CsGlobalConfig.GetGameUISettings().FontSize;

        UIEventListener.Get(openRecord.gameObject).onClick += onOpenRecord;
        UIEventListener.Get(recordVoice.gameObject).onPress += onRecoardVoice;

        bool hasBts = client.DataPool.IsBiochemMode;
        bool pveMode = client.DataPool.IsPvEMode;
        bool seeking = client.DataPool.IsHideSeek;
        bloodGemBar.SetActive(!hasBts && !pveMode && !seeking);
        mEnergyBar.gameObject.SetActive(!hasBts && !pveMode && !seeking);
        pveBuff.gameObject.SetActive(pveMode);
        heroLevelBar.gameObject.SetActive(client.DataPool.IsEndless);
    }

    /// <summary>
    /// The argument is ignored and GameOptions.VoiceOn is read instead. The voice button stays
    /// visible only when voice chat could be started with a known room id.
    /// </summary>
    private void OnCTalkIdFetched(bool isVoiceEnabled) {
        if (GameOptions.VoiceOn
            && client.DataPool.HeroData != null
            && !client.DataPool.IsPvEMode) {
            string roomID = FightManager.CTalkRoomId;
            if (roomID != null) {
                GWPlugin.startVoiceChat(roomID, ThirdPartyDelegate.Instance.UserName,
    GsServer.Instance.serverId, UserManager.GetUserId());
                recordVoice.gameObject.SetActive(true);
                return;
            }
        }
        recordVoice.gameObject.SetActive(false);
    }

    // Use this for initialization
    public void Start() {
        bloodGem.SetText(0, false);
        star.SetText(0, false);
    }

    private void onDataUserScore(GameEvent evt) {
        star.valueToChange = (int)evt.data;
    }

    private void onDataUserDiamond(GameEvent evt) {
        bloodGem.valueToChange = (int)evt.data;
    }

    private void onDataUserPower(GameEvent evt) {
        Energy e = (Energy)evt.data;
        // The first update is always accepted because energySet starts false. Forced updates and
        // updates with a nonzero mode pass the filter as well.
        if (!e.force && energySet && lastEnergy.value < lastEnergy.valuemax
            && e.value == 0 && e.mode == 0) {
            return;  // 在没有满能量的情况下将能量更新为空只存在一次的情况
            // 前调服务器会突然推一个0能量过来
        }
        lastEnergy = e;
        energySet = true;
        // The bar fill is a ratio, for example 30 of 60 gives 0.5.
        float p = (float)lastEnergy.value / (float)lastEnergy.valuemax;
        mEnergyBar.SetPower(p, lastEnergy.mode, e.force);
        if (effectMoney != null) {
            // Checking the effect's active state means the effect and the twinkle toggle only when
            // the energy crosses into or out of full.
            if (lastEnergy.value >= lastEnergy.valuemax) {
                if (!effectMoney.gameObject.activeSelf) {
                    effectMoney.Play(false);
                    mEnergyBar.Twinqle(true);
                }
            } else if (effectMoney.gameObject.activeSelf) {
                effectMoney.Stop(true);
                mEnergyBar.Twinqle(false);
            }
        }
    }

    public void OnEnable() {
        OnCTalkIdFetched(GameOptions.VoiceOn);
        FightManager.VoiceConfigDelegate += OnCTalkIdFetched;
        GameOptions.VoiceConfigDelegate += OnCTalkIdFetched;
        GameUIFacade.onViewPlayer += ViewPlayer;
        if (energySet && lastEnergy.value >= lastEnergy.valuemax) {
            effectMoney.Play(true);
        }
        OnZombieChange();
        // The handler is assigned rather than added, so OnDisable clears it with null instead of
        // removing it.
        BattleEvent.ZombieChange = OnZombieChange;
        seekStar.gameObject.SetActive(client.DataPool.IsHeroHider);
    }

    /// <summary>
    /// In biochem mode exactly one bio bar is shown, matching the viewed role's side. In every
    /// other mode both bars are hidden.
    /// </summary>
    void ViewPlayer(int roleid) {
        if (client.DataPool.IsBiochemMode) {
            bool zombie = client.DataPool.IsZombie(roleid);
            if (zombie) {
                humanBioBar.gameObject.SetActive(false);
                zombieBioBar.gameObject.SetActive(true);
            } else {
                zombieBioBar.gameObject.SetActive(false);
                humanBioBar.gameObject.SetActive(true);
            }
        } else {
            humanBioBar.gameObject.SetActive(false);
            zombieBioBar.gameObject.SetActive(false);
        }
    }

    void OnZombieChange() {
        ViewPlayer(client.DataPool.HeroID);
    }

    public void OnDisable() {
        BattleEvent.ZombieChange = null;
        FightManager.VoiceConfigDelegate -= OnCTalkIdFetched;
        GameOptions.VoiceConfigDelegate -= OnCTalkIdFetched;
        GameUIFacade.onViewPlayer -= ViewPlayer;
    }

    private void onCountDownRound(GameEvent evt) {
        scoreBoardMgr.data = evt.data;
        // The data is always stored, but it is rendered only while this object is active.
        if (NGUITools.GetActive(gameObject)) {
            scoreBoardMgr.Render();
        }
        if (heroLevelBar.gameObject.activeSelf) {
            // In endless mode the hero level comes from the hero entry for the current PVE round.
            var endlessHero = GameData.instance.GetEndlessHero(Status.PVE_Round);
            heroLevelBar.SetLevel(endlessHero.heroLv);
        }
    }

    private void onBothScoreChange(GameEvent evt) {
        scoreBoardMgr.data = evt.data;
        if (NGUITools.GetActive(gameObject)) {
            scoreBoardMgr.Render();
        }
    }

    void onDataPlusScore(GameEvent e) {
        {
            star.ValueChanged = (int)e.data;
            Status.ScoreRolling = false;
        }
    }

    public void onOpenRecord(GameObject sender) {
        gameOption.Toggle();
    }

    public void onRecoardVoice(GameObject sender, bool state) {
        // A press starts recording and restarts the second counter. A release sends the counted
        // seconds, but only if the recording indicator is showing. For example, a release after
        // four ticks parses "04" as 4 for text 578.
        if (state) {
            float interval = Time.time - lastAudioRecordTime;
            if (interval < 1f) {
                return;
            }
            recordGo.SetActive(true);
            recordLength.text = "00";
            GWPlugin.startRecordVoice();
            // The coroutine is started by name so that it can be stopped by name, which keeps only
            // one counter running.
            StopCoroutine("WaitRecording");
            StartCoroutine("WaitRecording");
        } else {
            if (!recordGo.activeSelf) {
                return;
            }
            lastAudioRecordTime = Time.time;
            recordGo.SetActive(false);
            GWPlugin.stopRecordVoice();
            StopCoroutine("WaitRecording");
            WarTalker.Voice(UserManager.GetUserId(), TextPool.Get(578, int.Parse(recordLength.text)));
        }
    }

    /// <summary>
    /// The label counts seconds 1 to 7 in white and 8 to 9 in red, so "0" plus the count is always
    /// two digits. After the tenth second the recording stops on its own and 10 is sent.
    /// </summary>
    IEnumerator WaitRecording() {
        int curTime = 0;
        recordLength.color = Color.white;
        while (curTime < 7) {
            yield return new WaitForSeconds(1);
            curTime++;
            recordLength.text = "0" + curTime;
        }
        recordLength.color = Color.red;
        while (curTime < 9) {
            yield return new WaitForSeconds(1);
            curTime++;
            recordLength.text = "0" + curTime;
        }
        yield return new WaitForSeconds(1);
        GWPlugin.stopRecordVoice();
        WarTalker.Voice(UserManager.GetUserId(), TextPool.Get(578, 10));
        recordGo.SetActive(false);
    }

    public void OnDestroy() {
        EventManager.RemoveListener(BattleEvent.Data_User_Score, onDataUserScore);
        EventManager.RemoveListener(BattleEvent.Data_User_Diamond, onDataUserDiamond);
        EventManager.RemoveListener(BattleEvent.Data_User_Power, onDataUserPower);
        EventManager.RemoveListener(BattleEvent.CountDown_Round, onCountDownRound);
        EventManager.RemoveListener(BattleEvent.Data_Score_Both, onBothScoreChange);
        EventManager.RemoveListener(BattleEvent.Data_Plus_Score, onDataPlusScore);
    }
}

/// <summary>
/// Pops up the kill combo count in PvE. A blow animation plays on milestone kills, and the count
/// resets when the hero dies.
/// </summary>
public class PVEKillNotice : MonoBehaviour {

    private const float Duration = 0.2f;

    public Transform panel;
    public UILabel combo;
    public Animation blow;

    private int noticeIndex = 0;
    private int blowIndex = 0;

    protected void Awake() {
        // Outside PvE the whole object is deactivated. In PvE only the panel is hidden, until the
        // first kill event shows it.
        if (client.DataPool.IsPvEMode) {
            panel.gameObject.SetActive(false);
        } else {  // not used here
            gameObject.SetActive(false);
        }
    }

    protected void OnEnable() {
        if (blow != null) {
            blow.gameObject.SetActive(false);
        }
        EventManager.AddListener(BattleEvent.Data_User_Kills, OnKills);
        EventManager.AddListener(BattleEvent.Player_Dead, OnPlayerDead);
    }

    protected void OnDisable() {
        EventManager.RemoveListener(BattleEvent.Data_User_Kills, OnKills);
        EventManager.RemoveListener(BattleEvent.Player_Dead, OnPlayerDead);
    }

    void OnKills(GameEvent evt) {
        StartCoroutine(DelayNotice((int)evt.data));
    }

    void OnPlayerDead(GameEvent evt) {
        var data = evt.data as client.data.PlayerData;
        if (data != null && client.DataPool.IsHero(data.roleid)) {
            combo.text = "0";
            panel.gameObject.SetActive(false);
        }
    }

    IEnumerator DelayNotice(int kills) {
        panel.gameObject.SetActive(true);
        combo.text = kills.ToString(System.Globalization.CultureInfo.InvariantCulture);

        // The blow plays on every tenth kill below 100 and then only on multiples of 50: 10
        // through 90, 100, 150, 200, but not 110.
        if (kills % 10 == 0) {
            if (kills < 100 || kills % 50 == 0) {
                StartCoroutine(ShowBlow());
            }
        }

        // The panel scales up from zero over 0.2 seconds. A newer kill makes the older loop exit,
        // and the final line sets full scale either way.
        int tmpIndex = ++noticeIndex;
        float time = 0;
        panel.localScale = Vector3.zero;

        while (tmpIndex == noticeIndex && time < Duration) {
            yield return 0;
            time += Time.deltaTime;
            panel.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, time / Duration);
        }
        panel.localScale = Vector3.one;
    }

    IEnumerator ShowBlow() {
        int tmpIndex = ++blowIndex;
        blow.gameObject.SetActive(true);
        blow.Play();
        // Playback is polled at fixed update steps. A newer blow takes over, so the older one
        // leaves the stop and hide to it.
        while (blow.isPlaying && tmpIndex == blowIndex) {
            yield return new WaitForFixedUpdate();
        }
        if (tmpIndex == blowIndex) {
            blow.Stop();
            blow.gameObject.SetActive(false);
        }
    }
}
