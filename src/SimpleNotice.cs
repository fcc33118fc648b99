/*
 * Shows a short notice label with its background for five seconds. In cup battles with game mode
 * 21, a notice appears once when the round's remaining time drops to 120 or below, and another
 * appears each time ClientManager raises CupTimeeExtra. Running coroutines share runIndex, so only
 * the most recent notice clears the display. marshal stores the notice label and background in a
 * ResourceHolder, and unmarshal reads them back from it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using client;

using com.syvanex.io;
using client.data;

public class SimpleNotice : MonoBehaviour, IMarshalableBehavior, IMarshalableBehaviorPrev1219 {

    public const int MarshalId = 22;

    public GameObject bg;
    public UILabel notice;

    private int runIndex = 0;

    protected void Awake() {
        Clear();
    }

    public void OnEnable() {
        Clear();
        if (BattleManager.Type == BattleType.CCup
            && client.DataPool.GameMode == 21) {
            StartCoroutine(CupCountDown());
        }
        ClientManager.CupTimeeExtra += OnCupTimeeExtra;
    }

    public void OnDisable() {
        ClientManager.CupTimeeExtra -= OnCupTimeeExtra;
    }

    IEnumerator CupCountDown() {
        // The countdown polls once a second until a round is running with 120 seconds or less
        // left. If the time has already reached zero, no notice is shown.
        while (!Status.Rounding
            || Status.RoundRemainTime > 120) {
            yield return new WaitForSeconds(1);
        }
        if (Status.RoundRemainTime > 0) {
            StartCoroutine(Running(5f, TextPool.Get(825)));
        }
    }

    void OnCupTimeeExtra() {
        StartCoroutine(Running(5f, TextPool.Get(826)));
    }

    IEnumerator Running(float delay, string text) {

        // Each call takes a new index, and only the call still holding the latest index clears the
        // notice. For example, notice A starts at t=0 and B at t=3. A wakes at 5 and sees index 2
        // instead of 1, so it does nothing, and B clears at 8.
        int tmpIndex = ++runIndex;
        notice.text = text;
        bg.SetActive(true);

        yield return new WaitForSeconds(delay);

        if (tmpIndex == runIndex) {
            notice.text = string.Empty;
            bg.SetActive(false);
        }
    }

    void Clear() {
        notice.text = string.Empty;
        bg.SetActive(false);
    }

    #region IMarshalable

    public OctetsStream marshal(OctetsStream os) {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null) {
            holder = gameObject.AddComponent<ResourceHolder>();
        }
        holder.holdedResource = new UnityEngine.Object[] { notice, bg };
        return os;
    }

    public OctetsStream unmarshal(OctetsStream os) {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null) {
            return os;
        }
        // The indices match the array order written by marshal: 0 is the label and 1 is the
        // background.
        notice = (UILabel)holder.holdedResource[0];
        bg = (GameObject)holder.holdedResource[1];
        return os;
    }

    #endregion
}
