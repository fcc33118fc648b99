/*
 * Schedules two one-off upsell dialogs per player: an enhance recommendation and an equipment
 * reminder. Each runs as its own coroutine, started on enable only while its lifetime counter in
 * UserPrompts is below its cap. Both wait until UserPrompts.ServerResponsed is set, then poll gate
 * properties built from the current window, form, dialog and modal managers. A prompt is queued
 * only when no busy or spending screen is open. Showing a prompt bumps both the daily and the
 * lifetime counters.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using client;

public class PromptMgr : MonoBehaviour {
    // enhance listing
    private const int Count_Enhance   = 1;
    private const int Count_Equip     = 1;

    private const int EnhancePoints    = 500;
    private const int EnhanceTotal     = 2;       // 本类提升推送的总次数上限
    private const int EquipTotal       = 2;
    private const int EquipWins        = 2;       // 配装连胜的场数
    private const int EquipLoses       = 1;       // 配装连败的场数

    private const int Wait_Gap         = 60;      // 每次提升和推荐的的间隔秒数
    private const int Wait_Hour        = 3600;    // 没有提升和推荐可执行的情况下，等待3600秒

    /// <summary>
    /// Despite its name, only EnhancePrompt reads this level threshold.
    /// </summary>
    private const int Equip_Prompt_Rank     = 8;       // 决定什么等级才有提升推荐

    // life cycle functions
    protected void OnEnable() {
        if (UserPrompts.EnhanceCounts < EnhanceTotal) { // 规定时间内不重复推送
            StartCoroutine(EnhancePrompt());
        }
        if (UserPrompts.EquipCounts < EquipTotal) {   // 规定时间内不重复推送
            StartCoroutine(EquipPrompt());
        }
    }

    private IEnumerator EnhancePrompt() {
        // Polls every 60 seconds. A level-5 player keeps waiting here until Deblocker.UserLevel
        // reaches 8.
        while(Equip_Prompt_Rank > Deblocker.UserLevel) {
            yield return new WaitForSeconds(Wait_Gap); //等到玩家达到一定级别再开始提示
        }
        // Polls once per physics step until the server flag is set, so the counters read below
        // reflect server data.
        while(!UserPrompts.ServerResponsed) {
            yield return new WaitForFixedUpdate(); //同步服务器指令
        }
        while (UserPrompts.TodayEnhances < Count_Enhance) {
            // A blocked gate retries after one second without consuming a prompt.
            if (!IsEnhancePromptOn) { yield return new WaitForSeconds(1); continue; }
            if(UserManager.GetHornor() < EnhancePoints) { yield return new WaitForSeconds(Wait_Gap); continue; } // 金额不够则延时到60秒后下一个周期
            // Counters are bumped before the dialog shows. With Count_Enhance at 1, the loop exits
            // after this pass if TodayEnhances is still 1.
            UserPrompts.TodayEnhances++;
            DialogMgr.queueDialog("EnhanceRecommender", false);
            UserPrompts.EnhanceCounts++;
            // Waits in 5-second steps until a current window exists, is not rendering and no
            // window animation plays.
            while (WindowMgr.current == null || WindowMgr.current.IsRendering || WindowMgr.isAnimationPlaying) {
                yield return new WaitForSeconds(5); //等待5秒后再执行，需要等界面滑动好
            }
            yield return new WaitForSeconds(Wait_Hour); // 本类截取任务周期结束
        }
    }

    private IEnumerator EquipPrompt() {
        // Green mode skips the equipment prompt entirely.
        if (UserManager.IsInGreenMode) yield break;
        while (!UserPrompts.ServerResponsed) {
            yield return new WaitForFixedUpdate();
        }
        while (UserPrompts.TodayEquips < Count_Equip) {
            if (!IsEquipPromptOn) { yield return new WaitForSeconds(1); continue; }
            // Fires only when the rank and room counts sum to exactly 1. For example, 1 + 0
            // prompts, while 0 + 0 or 1 + 1 waits an hour.
            bool isMatch = ((UserManager.fightStat.ranknum + UserManager.fightStat.roomnum) == 1);
            if (isMatch && !GlobalConfigs.isInReview) {
                UserPrompts.TodayEquips++;
                UserPrompts.EquipCounts++;
                DialogMgr.queueDialog("Remainder", false);
                // 再重新计算是否可推送
                UserPrompts.TodayWins = 0;
                UserPrompts.TodayLoses = 0;
                yield return new WaitForSeconds(Wait_Gap); // 推送过则延时到60秒后下一个周期
                continue;
            }
            yield return new WaitForSeconds(Wait_Hour);
        }
    }

    /// <summary>
    /// Enhance prompts need a quiet UI, outside spending and upgrade screens.
    /// </summary>
    private bool IsEnhancePromptOn { get { return (IsNonDisturbing && !IsConsuming && !IsEnhancing); } }  // 决定某次提升推荐能否执行，很多地方会弹窗提示有奖励
    private bool IsEquipPromptOn {
        get {
            Window window = WindowMgr.current;
            if (window != null) {
                // Equipment prompts are also suppressed while a room, table, qualifying or bot
                // window is current.
                if (window.name.Equals("RoomWindow") || window.name.Equals("TableWindow")
                 || window.name.Equals("QualifyingWindow") || window.name.Equals("BotLevelWindow")
                 || window.name.Equals("BotRoomWindow")
                ) {
                    return false;
                }
            }
            return (IsNonDisturbing && !IsConsuming && !IsEnhancing);
        }
    } // 决定某次配装推荐能否执行，很多地方会弹窗提示有奖励
    /// <summary>
    /// True when the current window's name matches one of these purchase or reward screens. It
    /// returns false when there is no current window.
    /// </summary>
    private bool IsConsuming {
        get {
            // 危险地带，里面的操作有风险，最好不要随便弹窗！
            // 商城、奖池、老虎机、运营界面、购物车
            Window window = WindowMgr.current;
            if (window != null) {
                if (window.name.Equals("RechargeWindow") || window.name.Equals("StoreWindow")
                    || window.name.Equals("RouletteWindow")
                    || window.name.Equals("ActivityForm")
                    || window.name.Equals("BarrackWindow")
                    || window.name.Equals("RolePurchase")
                    || window.name.Equals("WeekCardWindow")
                    || window.name.Equals("GachaWindow")
                    ) {
                    return true;
                }
            }
            return false;
        }
    }
    private bool IsEnhancing {
        get {
            // 危险地带，里面的操作有风险，最好不要随便弹窗！
            // 炉火、锻造优惠、配件、装备界面
            Window window = WindowMgr.current;
            if (window != null) {
                if (window.name.Equals("UpgradeListWindow") || window.name.Equals("PromoteWindow") || window.name.Equals("NewPromoteWindow") || window.name.Equals("EquipWindow")) {
                    return true;
                }
            }
            // The current form is checked as well, so the slot form counts as an upgrade screen
            // even without a matching window.
            FForm form = FormMgr.Current;
            if (form != null && form.name.Equals("SlotForm")) {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Quiet means not in green mode and with the dialog, form and modal managers all empty.
    /// </summary>
    private bool IsNonDisturbing { get { return (!UserManager.IsInGreenMode && DialogMgr.IsEmpty && FormMgr.IsEmpty && ModalMgr.IsEmpty); } }
}
