/*
 * Shows a taunt notice with the taunter's name and shakes the icon for three seconds, then clears
 * it. Each shake coroutine takes a new joggleIndex, so a newer taunt takes over the shaking and
 * the final clear from an earlier one.
 */
using System.Collections;
using UnityEngine;

public class StateNotice : MonoBehaviour {

    public UISprite icon;
    public UILabel desc;

    private Transform iconTrans;

    private int joggleIndex = 0;

    protected void Awake() {
        // The transform is cached before Clear runs, because Clear resets its position.
        iconTrans = icon.transform;
        desc.gameObject.SetActive(true);
        Clear();
    }

    protected void OnEnable() {
        Clear();
        ClientManager.TauntNotify += OnTauntNofiy;
    }

    protected void OnDisable() {
        ClientManager.TauntNotify -= OnTauntNofiy;
    }

    void OnTauntNofiy(string nm) {
        icon.spriteName = "Icon_Taunt";
        desc.text = TextPool.Get(803, nm);
        icon.gameObject.SetActive(true);
        StartCoroutine(JoggleTask(3f));
    }

    void Clear() {
        desc.text = string.Empty;
        icon.gameObject.SetActive(false);
        iconTrans.localPosition = Vector3.zero;
    }

    IEnumerator JoggleTask(float time) {
        int tmpIndex = ++joggleIndex;
        float dur = time;
        while (tmpIndex == joggleIndex && time > 0) {
            yield return 0;
            time -= Time.deltaTime;
            // lerp rises from 0 to 1 over the duration, so the shake radius shrinks from 5 to 2.5
            // units.
            float lerp = (dur - time) / dur;
            iconTrans.localPosition = UnityEngine.Random.insideUnitCircle * 5f * (1f - 0.5f * lerp);
        }
        if (tmpIndex == joggleIndex) {
            Clear();
        }
    }
}
