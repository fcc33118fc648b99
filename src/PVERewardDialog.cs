/*
 * Post-PvE reward screen showing the player ranking, earned currencies, a grade effect and a
 * flip-card lottery. OnEnable resets its state and renders at once if CurrentRoom already holds
 * the self fight detail; otherwise it waits for onSelfFightDetail. RenderTask turns level and
 * score into a grade, which gates the cards: grade 1 or more allows normal cards, grade 4 or more
 * the special card. A card click asks FightManager for a lottery and keeps the card in clickedCard
 * as a lock. When PveLotteryRewarded arrives, a flop animation plays, and its focus step turns the
 * card over. OnDisable clears the shared PvE result data in CurrentRoom.
 */
using GPVE = global::com.syvanex.fight;

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using com.syvanex.fight;
using com.syvanex.data;

public class PVERewardDialog : Dialog {
    public GameObject close;
    public GameObject myscore;

    public UILabel surplus;

    public PVECardItem card_ss;
    public PVECardItem[] cards;
    public FlopController[] flops;

    public const string Fail = "Failed_Back";
    public const string Bronze_Front = "Bronze_Front";
    public const string Bronze_Back = "Bronze_Back";

    public const string Silver_Front = "Silver_Front";
    public const string Silver_Back = "Silver_Back";

    public const string Golden_Front = "Golden_Front";
    public const string Golden_Back = "Golden_Back";

    public const string Red_Front = "Red_Front";
    public const string Red_Back = "Red_Back";

    const int Grade_Max = 4;
    const int Grade_Pass = 1;

    public PVERankItem[] ranks;
    public UILabel waves;
    public UILabel score;

    public MoneyPair[] moneys;
    public UILabel gems;
    public UILabel honors;
    public UILabel golds;
    public UILabel points;


    public GameObject monthNote;
    public GameObject monthRewardObj;
    public UILabel monthRewardLbl;

    public GameObject lotteryNote;

    public ParticleSystem[] gradeFXs;
    /// <summary>
    /// Effect currently playing, picked in DelayEffect. It is stopped and cleared in OnDisable.
    /// </summary>
    ParticleSystem gradeFX;

    /// <summary>
    /// Non-null while a lottery request is pending or animating. Close, score and card clicks are
    /// ignored during that time.
    /// </summary>
    PVECardItem clickedCard;
    FlopController clickedflop;
    /// <summary>
    /// Server lottery result. -1 means none has arrived yet, which OverTime uses to decide whether
    /// to release the lock.
    /// </summary>
    int clickRet = -1;
    /// <summary>
    /// Stays -1 until RenderTask computes the grade, and card clicks are ignored while it is
    /// negative.
    /// </summary>
    int grade = -1;

    /// <summary>
    /// Set in DelayEffect so OnDimmerShow can restore the effect after scaling it to zero.
    /// </summary>
    Vector3 gradeScale;

    public override void Awake() {
        InitLoader();

        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(myscore).onClick += MyScore;
        UIEventListener.Get(card_ss.gameObject).onClick += OnSpecialCard;
        // Lets the special card release the click lock when its own animation ends.
        card_ss.Finish = CardFinish;

        for (int i = 0; i < cards.Length; ++i) {
            UIEventListener.Get(cards[i].gameObject).onClick += OnNormalCard;
        }
        // Without inspector-assigned entries, looks up four reward children in a fixed order. Any
        // child that is missing leaves a null entry.
        if (moneys == null) {
            moneys = new MoneyPair[4];
            Transform tfm = transform.FindChild("Reward/Honor");
            if (tfm != null) {
                moneys[0] = tfm.GetComponent<MoneyPair>();
            }

            tfm = transform.FindChild("Reward/Gold");
            if (tfm != null) {
                moneys[1] = tfm.GetComponent<MoneyPair>();
            }

            tfm = transform.FindChild("Reward/Exp");
            if (tfm != null) {
                moneys[2] = tfm.GetComponent<MoneyPair>();
            }

            tfm = transform.FindChild("Reward/ResearchPoints");
            if (tfm != null) {
                moneys[3] = tfm.GetComponent<MoneyPair>();
            }
        }
        for (int i = 0; i < moneys.Length; ++i) {
            if (moneys[i] != null) {
                moneys[i].gameObject.SetActive(false);
            }
        }

    }

    void OnClose(GameObject go) {
        // Closing is blocked while a card flip is pending.
        if (clickedCard != null)
            return;

        // With free reward turns left, it claims the rewards, closes and tries a one-click repair.
        // With none left but refresh turns available, it offers to buy more. Otherwise it just
        // claims and closes.
        if (FightManager.PveRewardTimes > 0) {
            GsServer.Instance.Send(new CsGetPveReward());
            DialogMgr.Hide(this);

            //尝试一键维修
            RepairListDialog.TryRepair();
        } else if (FightManager.PveRefreshTimes > 0) {
            GoBuyRewards();
        } else {
            GsServer.Instance.Send(new CsGetPveReward());
            DialogMgr.Hide(this);
        }
    }

    //购买翻牌奖励
    void GoBuyRewards() {
        ConfirmBox confirm = ModalMgr.Load("ConfirmBox") as ConfirmBox;
        if (confirm != null) {
            // The prompt shows the gem price from PVEPriceAward; GoBuy receives the answer.
            confirm.Show(TextPool.Get(703, GameData.instance.PVEPriceAward.gem), null, 120, 121, true);
            confirm.Done = GoBuy;
        }
    }

    /// <summary>
    /// Yes buys more turns only if affordable and refresh turns remain. No claims the current
    /// rewards and closes, like OnClose.
    /// </summary>
    void GoBuy(ConfirmBox.Style style) {
        if (style == ConfirmBox.Style.Yes) {
            if (UserManager.CanBuy(GameData.instance.PVEPriceAward)) {
                if (FightManager.PveRefreshTimes > 0) {
                    GsServer.Instance.Send(new CsBuyPveRewardTimes());
                } else {
                    Callboard.Show(800);
                }
            }
        } else {
            GsServer.Instance.Send(new CsGetPveReward());
            DialogMgr.Hide(this);
        }
    }

    void MyScore(GameObject go) {
        if (clickedCard != null)
            return;

        if (CurrentRoom.PVESelfFightDetail == null)
            return;

        ModalMgr.Load("PvEResult");
    }

    void OnSpecialCard(GameObject go) {
        // Checks turns before the click lock and the grade, so the purchase prompt can appear even
        // while grade is still unknown.
        if (FightManager.PveRewardTimes < 1) {
            if (FightManager.PveRefreshTimes < 1) {
                Callboard.Show(814);
            } else {
                GoBuyRewards();
            }
            return;
        }

        if (clickedCard != null)
            return;

        if (grade < 0)
            return;

        // The special card needs grade 4 or more; for example, grade 3 shows message 708.
        if (grade < 4) {
            Callboard.Show(708);
            return;
        }

        PVECardItem card = go.GetComponent<PVECardItem>();
        // Request type 3 marks the special card, and OnPveLotteryRewarded reads this type back.
        // The lock is taken only when the request is accepted, and OverTime releases it after 5
        // seconds if no answer comes.
        if (card != null && card.CanClick && FightManager.RequestLotteryReward(3)) {
            clickedCard = card;
            StartCoroutine(OverTime());
        }
    }

    void OnNormalCard(GameObject go) {
        if (FightManager.PveRewardTimes < 1) {
            if (FightManager.PveRefreshTimes < 1) {
                Callboard.Show(814);
            } else {
                GoBuyRewards();
            }
            return;
        }

        if (clickedCard != null) return;
        if (grade < 0) return;

        if (grade < 1) {
            Callboard.Show(701);
            return;
        }

        // RenderCards sets this count to 2 for any passing grade and to 0 otherwise.
        if (FightManager.PveLotteryRewardTimes < 1) {
            Callboard.Show(702);
            return;
        }

        PVECardItem card = go.GetComponent<PVECardItem>();
        if (card != null && card.CanClick && FightManager.RequestLotteryReward(1)) {
            clickedCard = card;
            StartCoroutine(OverTime());
        }
    }

    void CardFinish() {
        clickedCard = null;
        clickRet = -1;
    }

    /// <summary>
    /// Releases the lock only if no result arrived in time. Once a result is in, OnFlopFinish
    /// releases it instead.
    /// </summary>
    IEnumerator OverTime(float time = 5f) {
        yield return new WaitForSeconds(time);
        if (clickRet == -1) {
            CardFinish();
        }
    }

    public override void OnEnable() {
        base.OnEnable();
        grade = -1;
        clickRet = -1;
        clickedflop = null;
        clickedCard = null;

        // Drops any old lottery state before subscribing, so an earlier result cannot flip a card
        // here.
        FightManager.ClearLotteryReward();
        FightManager.PveRewardTimeChanged += OnPveRewardTimeChanged;
        FightManager.PveLotteryRewarded += OnPveLotteryRewarded;

        if (CurrentRoom.PVESelfFightDetail != null) {
            StartCoroutine(RenderTask());
        } else {
            // The detail has not arrived yet; OnSelfDetail starts rendering when it does.
            FightManager.onSelfFightDetail += OnSelfDetail;
        }

        BaseDimmer.dimmerShow += OnDimmerShow;
    }

    public override void OnDisable() {
        base.OnDisable();

        grade = -1;
        clickRet = -1;
        clickedCard = null;

        for (int i = 0; i < moneys.Length; ++i) {
            moneys[i].gameObject.SetActive(false);
        }

        // Clears the shared PvE result, so the next PvE screen waits for fresh data. It also stops
        // MyScore from opening the score modal afterwards.
        CurrentRoom.PVEFightResult = null;
        CurrentRoom.PVESelfFightDetail = null;
        CurrentRoom.PVE_LevelId = -1;
        CurrentRoom.equipRepairCost.Clear();

        FightManager.onSelfFightDetail -= OnSelfDetail;
        FightManager.ClearLotteryReward();
        FightManager.PveRewardTimeChanged -= OnPveRewardTimeChanged;
        FightManager.PveLotteryRewarded -= OnPveLotteryRewarded;

        if (gradeFX != null) {
            gradeFX.Stop();
            gradeFX.Clear(true);
            gradeFX.gameObject.SetActive(false);
            gradeFX = null;
        }

        if (clickedflop != null) {
            clickedflop.Stop();
            clickedflop = null;
        }

        BaseDimmer.dimmerShow -= OnDimmerShow;
    }

    /// <summary>
    /// While a dimmer shows, the effect is paused and scaled to zero so it does not draw over the
    /// overlay. Hiding the dimmer restores the saved scale and resumes it.
    /// </summary>
    void OnDimmerShow(bool show) {
        if (gradeFX != null) {
            if (show) {
                gradeFX.Pause(true);
                gradeFX.transform.localScale = Vector3.zero;
            } else {
                gradeFX.transform.localScale = gradeScale;
                gradeFX.Play(true);
            }
        }
    }

    void OnSelfDetail() {
        StartCoroutine(RenderTask());
    }

    void OnPveRewardTimeChanged(int times) {
        surplus.text = TextPool.Get(680, times);

        ShowPrice();
    }

    void OnPveLotteryRewarded(int ret) {
        // A result with no pending card is ignored, for example after OverTime has already
        // released the lock.
        if (clickedCard == null) {
            return;
        }
        clickRet = ret;
        // The last flop is kept for the special card. Normal cards use grade-1 clamped to
        // 0..Length-2; with 4 flops, grade 1 picks 0 and grade 5 picks 2.
        if (FightManager.PveLotteryRequestType == 3) {
            clickedflop = flops[flops.Length - 1];
        } else {
            clickedflop = flops[Mathf.Clamp(grade - 1, 0, flops.Length - 2)];
        }
        clickedflop.Focus = OnFlopFocus;
        clickedflop.Finish = OnFlopFinish;
        clickedflop.Play(clickedCard.transform.localPosition);
        AudioTools.PlayAudio(118);
    }

    /// <summary>
    /// Turns the card over at the animation's focus point, then updates prices because the turn
    /// counts may have changed.
    /// </summary>
    void OnFlopFocus() {
        if (clickedCard != null) {
            clickedCard.TurnOver(clickRet);
        }
        ShowPrice();
    }

    void ShowPrice() {
        // A price is shown only for a passing grade with both kinds of turns left. Cards count as
        // recoverable while more than one lottery turn remains.
        bool hasReward = grade > 0 && FightManager.PveRewardTimes > 0 && FightManager.PveLotteryRewardTimes > 0;
        bool recoverable = FightManager.PveLotteryRewardTimes > 1;
        for (int i = 0; i < cards.Length; ++i) {
            cards[i].ShowPrice(hasReward, recoverable);
        }
    }

    /// <summary>
    /// Ends the click lock and stops the flop animation.
    /// </summary>
    void OnFlopFinish() {
        clickedCard = null;
        clickRet = -1;
        clickedflop.Stop();
        clickedflop = null;
    }

    IEnumerator RenderTask() {
        // Refreshes the remaining-turns label and card prices before anything else renders.
        OnPveRewardTimeChanged(FightManager.PveRewardTimes);

        List<PVERankItemData> items = new List<PVERankItemData>();

        ScPVESelfFightDetail detail = CurrentRoom.PVESelfFightDetail;

        bool wined = false;
        ScPVEFightResult result = CurrentRoom.PVEFightResult;
        // With a team result, all known players are ranked by score, highest first. Without one,
        // only the local player's total score is listed.
        if (result != null) {
            wined = result.win > 0;

            foreach (KeyValuePair<int, int> pair in result.scores) {
                // Score entries for players not found in the room are dropped.
                BattleSidePlayer player = CurrentRoom.instance.getUserInfo(pair.Key);
                if (player != null) {
                    items.Add(new PVERankItemData { name = player.playerInfo.prop.name, score = pair.Value });
                }
            }

            items.Sort(Compare);
        } else {
            items.Add(new PVERankItemData { name = UserManager.userInfo.pro.name, score = detail.sumscore });
        }

        int idx = 0;
        while (idx < items.Count && idx < ranks.Length) {
            ranks[idx].Render(items[idx], idx + 1);
            ++idx;
        }

        // Unused rank rows are rendered with null so old entries do not stay visible.
        while (idx < ranks.Length) {
            ranks[idx].Render(null, 1);
            ++idx;
        }

        bool hasmonth = ActivityManager.leftMonthCardTime() > 0;
        monthNote.SetActive(!hasmonth);
        monthRewardObj.SetActive(hasmonth);

        // Rewards fill slots in order, skipping the empty ones. For example, with no blood gems
        // and gold 100 plus VIP gold 20, slot 0 shows "100+20".
        int count = 0;

        if (detail.bloodgem > 0) {
            moneys[count++].Set("Icon_whitegem", detail.bloodgem.ToString(CultureInfo.InvariantCulture));
        }
        if (detail.money > 0 || detail.vipmoney > 0) {
            moneys[count++].Set("Icon_gold", string.Format("{0}+{1}", detail.money, detail.vipmoney));
        }
        if (detail.exp > 0 || detail.vipexp > 0) {
            moneys[count++].Set("Icon_exp", string.Format("{0}+{1}", detail.exp, detail.vipexp));
        }
        if (detail.researchpoint > 0) {
            moneys[count++].Set("Icon_ResearchPoints", detail.researchpoint.ToString(CultureInfo.InvariantCulture));
        }

        // Hides the remaining slots after the last filled one.
        while (count < moneys.Length) {
            moneys[count++].gameObject.SetActive(false);
        }

        monthRewardLbl.text = detail.researchpointmonth.ToString(CultureInfo.InvariantCulture);

        ChallengeMode lvl = GameData.instance.GetChallengeMode(CurrentRoom.PVE_LevelId);
        // An unknown level ends rendering with grade still -1, so no card click goes through.
        if (lvl == null) {
            yield break;
        }

        grade = GameData.instance.GetPVEGrade(lvl, detail.sumscore);
        RenderCards();
        StartCoroutine(DelayEffect());
    }

    /// <summary>
    /// Chooses card art by grade: 0 or less shows the fail art, 1 bronze, 2 silver, 3 gold, and 4
    /// or more gold plus the red special card. It also sets the lottery turn count that
    /// OnNormalCard checks.
    /// </summary>
    void RenderCards() {
        string normalFront = Fail;
        string normalBack = Fail;

        string ssFront = Fail;
        string ssBack = Fail;

        if (grade > 0) {
            lotteryNote.SetActive(false);
            FightManager.PveLotteryRewardTimes = 2;

            switch (grade) {
                case 1:
                normalFront = Bronze_Front;
                normalBack = Bronze_Back;

                break;
                case 2:
                normalFront = Silver_Front;
                normalBack = Silver_Back;

                break;
                case 3:
                normalFront = Golden_Front;
                normalBack = Golden_Back;

                break;
                default:
                normalFront = Golden_Front;
                normalBack = Golden_Back;

                ssFront = Red_Front;
                ssBack = Red_Back;
                break;
            }
        } else {
            lotteryNote.SetActive(true);
            FightManager.PveLotteryRewardTimes = 0;
        }

        // Cards can be clicked only with a passing grade and at least one reward turn.
        bool clickable = grade > 0 && FightManager.PveRewardTimes > 0;


        StartCoroutine(card_ss.Render(loader, ssFront, ssBack, clickable));

        for (int i = 0; i < cards.Length; ++i) {
            StartCoroutine(cards[i].Render(loader, normalFront, normalBack, clickable));
        }
    }

    IEnumerator DelayEffect() {
        yield return new WaitForSeconds(0.5f);
        AudioTools.PlayAudio(115);
        // Clamps the grade to the available effects; with 3 effects, grade 5 uses index 2.
        gradeFX = gradeFXs[Mathf.Clamp(grade, 0, gradeFXs.Length - 1)];
        gradeFX.gameObject.SetActive(true);
        gradeFX.Play();

        // Saved after activation so OnDimmerShow can restore it.
        gradeScale = gradeFX.transform.localScale;
    }

    /// <summary>
    /// Appends the bonus value in an NGUI colour tag only when it is positive. For example, 10 and
    /// 5 give "10+[4040ff]5[-]", while 10 and 0 give "10".
    /// </summary>
    static string Format(int val1, int val2) {
        if (val2 > 0) {
            return string.Format("{0}+[4040ff]{1}[-]", val1, val2);
        } else {
            return val1.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Sorts in descending order: for scores 300 and 500, 300-500 is negative, so 500 comes first.
    /// </summary>
    static int Compare(PVERankItemData d1, PVERankItemData d2) {
        return d2.score - d1.score;
    }
}
