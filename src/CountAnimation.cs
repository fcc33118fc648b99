/*
 * Animates an integer on a UILabel toward a target, moving 90 percent of the remaining distance
 * every 0.1 seconds and playing a short sound per step. The instance setters change the target and
 * start a rolling coroutine only when the static playing flag is on and no roll is running. While
 * paused, only the target is stored. Enabled instances register in a static list, so turning
 * Playing back on can resume every roll that was held back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class CountAnimation : MonoBehaviour {
    private const float MaxDuration = 2.0f;
    private UILabel mLabel;
    /// <summary>
    /// Filled in Awake and OnEnable and emptied in OnDisable; the Playing setter walks it to resume
    /// rolls.
    /// </summary>
    private static readonly BetterList<CountAnimation> animations = new BetterList<CountAnimation>();

    private static bool playing = true;
    public static bool Playing {
        set {
            if(playing != value) {
                playing = value;
                if(playing) {
                    for (int i = 0; i < animations.size; ++i) {
                        CountAnimation a = animations[i];
                        if (a != null && !a.rolling && a.enabled && a.gameObject.activeInHierarchy) {
                            // Restarting the rolling that was held back while paused; no new value
                            // needs to be sent.
                            a.rolling = true;
                            a.StartCoroutine(a.doRolling());
                        }
                    }
                }
            }
        }
    }

    private int mStartValue;

    /// <summary>
    /// Sets both the start and the target, so no roll follows; the label shows the value at once if
    /// it is already found.
    /// </summary>
    public int startValue {
        set {
            mStartValue = value;
            mValueToChange = value;
            if(mLabel != null) {
                mLabel.text = value.ToString();
            }
        }
    }

    private int mValueToChange;
    public int valueToChange {
        set {
            if(mValueToChange == value) return;

            mValueToChange = value;
            if(playing && !rolling && enabled && gameObject.activeInHierarchy) {
                rolling = true;
                StartCoroutine(doRolling());
            }
        }
    }

    public AudioClip audioClip;

    /// <summary>
    /// Adds a delta to the current target, not to the shown text: a target of 50 with ValueChanged
    /// = 20 becomes 70, even mid-roll.
    /// </summary>
    public int ValueChanged {
        set {
            valueToChange = value + mValueToChange;
        }
    }

    public void Awake() {
        mLabel = GetComponent<UILabel>();
        if (mLabel != null) {
            mLabel = GetComponentInChildren<UILabel>();
        }
        if(mLabel == null) {
            mLabel = gameObject.AddComponent<UILabel>();
        }
        mLabel.text = mStartValue.ToString();
        if (! animations.Contains(this)) {
            animations.Add(this);
        }
    }

    protected void OnEnable() {
        if (!animations.Contains(this)) {
            animations.Add(this);
        }
        if (playing && !rolling && mLabel != null && mLabel.text != mValueToChange.ToString()) {
            rolling = true;
            StartCoroutine(doRolling());
        }
    }

    protected void OnDisable() {
        if (animations.Contains(this)) {
            animations.Remove(this);
        }
        // Clears the flag so OnEnable or a setter can start a fresh roll later.
        rolling = false;
    }
    

    bool rolling = false;

    /// <summary>
    /// Each step sets val to (val*10 + target*90)/100 using integer division. From 0 to 1000 it
    /// shows 900, 990, 999, then computes 999 again, which breaks the loop, and the last line snaps
    /// to 1000. The target is reread every step, so changes mid-roll steer it. The label must hold
    /// integer text for int.Parse.
    /// </summary>
    IEnumerator doRolling() {
        rolling = true;
        int val = int.Parse(mLabel.text);
        float elapse = 0;
        while (elapse < MaxDuration) {
            int newValue = (((val * 10) + (mValueToChange * 90)) / 100);
            if(newValue == mValueToChange || newValue == val) {
                break;
            }
            val = newValue;
            mLabel.text = val.ToString();
            NGUITools.PlaySound(audioClip, 0.15f);
            yield return new WaitForSeconds(0.1f);
            elapse += 0.1f;
        }
        mLabel.text = mValueToChange.ToString();
        rolling = false;
    }


    /// <summary>
    /// When idle, this jumps straight to v with no roll. During a roll only the target changes and
    /// the coroutine ends on it. While paused the label keeps its text until Playing resumes a
    /// roll.
    /// </summary>
    public void SetText(int v, bool sound = true) {
        mValueToChange = v;
        if(playing && !rolling && mLabel != null) {
            mLabel.text = mValueToChange.ToString();
            if(sound) {
                NGUITools.PlaySound(audioClip, 0.1f);
            }
        }
    }
}
