/*
 * Clock shown for the explosion countdown. It starts hidden and listens for
 * BattleEvent.CountDown_Explosion. Each event with a positive duration shows the clock and starts
 * a coroutine that advances a slider once a second. A duration of zero or less hides it. Destroy
 * removes the listener.
 */
using System.Collections;
using UnityEngine;

public class ClockTimer : MonoBehaviour
{
    private UISlider mSlider;

    public GameObject clockPointer;

    public void Awake()
    {
        mSlider = NGUITools.GetInChild<UISlider>(gameObject);
        NGUITools.SetActive(gameObject, false);
        EventManager.AddListener(BattleEvent.CountDown_Explosion, onCountDown);
    }

    private void onCountDown(GameEvent evt)
    {
        client.CountDown time = (client.CountDown)evt.data;
        // The clock is only visible while there is time left to count.
        NGUITools.SetActive(gameObject, time.duration > 0);

        if (time.duration > 0)
            StartCoroutine(RunClock(time.duration));
    }

    /// <summary>
    /// Steps once per second for `time` seconds. The slider climbs by 1/60 each step and restarts
    /// every 60 steps, so it fills once a minute. For time 90 it goes 1/60 up to 60/60, then 1/60
    /// up to 30/60.
    /// </summary>
    private IEnumerator RunClock(int time)
    {
        int count = 0;
        int second = 0;
        while (count < time)
        {
            if (count % 60 == 0)
                second = 0;
            second++;
            mSlider.sliderValue = (float)second / 60f;
            count++;
            yield return new WaitForSeconds(1f);
        }
    }

    public void Destroy()
    {
        EventManager.RemoveListener(BattleEvent.CountDown_Explosion, onCountDown);
    }

}
