/*
 * Plays a tick sound at intervals while a sibling Countdown is running below startTime, and halves
 * the interval once the time left is at or below speedTime. With twinkle set, each tick also turns
 * the countdown's effect colour red for half the interval. FixedUpdate starts the PlayAudio
 * coroutine, and the started flag stops a second loop from starting until the first one ends or
 * the component is disabled.
 */
using UnityEngine;
using System.Collections;


/// <summary> 独立于进度条，专门用来报秒计时(需要带Countdown脚本) </summary>
[RequireComponent(typeof(Countdown))]
public class TimeAudio : MonoBehaviour
{
    /// <summary> 播放语音的开关 </summary>
    [HideInInspector]
    public bool audioOn = true;


    /// <summary> 语音片段 </summary>
    public AudioClip clip;


	/// <summary> 文本闪烁? </summary>
	public bool twinkle;


    /// <summary> 启动阶段开始的时间(秒) </summary>
    public float startTime = 20f;

    /// <summary> 加速阶段开始的时间(秒) </summary>
    public float speedTime = 10f;


    /// <summary> 播放语音的间隔 </summary>
    public float playGap = 1f;


        protected Countdown cd;

        protected bool started;

        protected AudioSource source;

        protected virtual void Awake()
        {
                cd = GetComponent<Countdown>();
            // Uses the component's own audio source when there is one. Otherwise it adds one that
            // does not play on awake, does not loop and has panLevel 0, with clip as its sound.
            source = audio;

            // 缺少AudioSource组件时临时创建一个
            if (source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
                source.playOnAwake = false;
                source.clip = clip;
                source.loop = false;
                source.panLevel = 0f; // 2D不衰减
            }
        }

        protected virtual void OnDisable()
        {
            // Clearing the flag lets the next enable start a new tick loop.
            started = false;
        }

    protected virtual bool IsDueTime
    {
        // Triggers once per run: the countdown must be running, the time left must have reached
        // startTime, and no loop may be active.
        get { return !started && cd.Running && cd.leftTime <= startTime; }
    }

    protected virtual bool InTickTime
    {
        get { return cd.Running && cd.leftTime < startTime; }
    }

    protected virtual bool InSpeedTime
    {
        // Does not check Running; the loop condition already ensures it.
        get { return cd.leftTime <= speedTime; }
    }


    protected void FixedUpdate()
    {
        // 报时以没那么精确，故不检查延时
        if (IsDueTime)
        {
            started = true;
            StartCoroutine(PlayAudio());
        }
    }


        protected IEnumerator PlayAudio()
        {
            while (InTickTime)
            {
                if (audioOn)
                {
                    source.Play();
                }

                // fast×2=slow确保语音最后一下是在speedTime时刻播放
                float time = playGap * (InSpeedTime ? 0.5f : 1f);

				if(twinkle)
				{
					// Example: with playGap 1 in the speed phase, the interval is 0.5, so the text
					// is red for 0.25 s and then back to rawColor for 0.25 s.
					cd.EffectColor = Color.red;
					yield return new WaitForSeconds(time * 0.5f);
                    cd.EffectColor = cd.rawColor;
					yield return new WaitForSeconds(time * 0.5f);
				}
				else
				{
                	yield return new WaitForSeconds(time);
				}
            }

            // The loop ends when the countdown stops or the time left goes back to startTime or
            // above. Clearing the flag lets FixedUpdate start it again.
            started = false;
        }

}
