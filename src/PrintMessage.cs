/*
 * Animates a UITexture by moving its uvRect in stages. After a 2 second start delay, each stage
 * shifts the rect for duration seconds at that stage's speed from speedSettings, then waits
 * interval. After the last stage it makes two small extra shifts, pauses stopTime and starts over
 * at the first stage. The static instance lets Play show or hide the one active scroller from
 * anywhere; it starts hidden.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class PrintMessage : MonoBehaviour 
{
    public enum RotationArrangement
    {
        Horizontal,
        Vertical
    }

    public string speedSettings;

    public float interval;  //每次滚动的时间间隔
    public float duration;  //滚动持续时间
    public float stopTime;  //滚动结束后的暂停时间
    public RotationArrangement direction;  //滚动方向

    UITexture uvTexture;

    string[] speeds;  //各阶段滚动速度

    static PrintMessage instance;

    public void Awake()
    {
        instance = this;
        uvTexture = GetComponent<UITexture>();
        NGUITools.SetActive(gameObject, false);
        // One stage per comma-separated entry, so "0.5,1,2" gives three stages. An empty string
        // gives one empty entry, which fails to parse and runs at speed 1.
        speeds = speedSettings.Split(new char[1] { ',' });
    }

    public void OnEnable()
    {
        StartCoroutine(UpdateUV());
    }

    IEnumerator UpdateUV()
    {
        yield return new WaitForSeconds(2f);

        int count = 0;
        int speedCount = speeds.Length;

        if (direction == RotationArrangement.Horizontal)
        {
            // The loop checks enabled once per stage; Reset and deactivation stop it sooner by
            // ending the coroutine.
            while (enabled)
            {
                // After the last stage the index wraps to 0 before the next stage's speed is read,
                // so speeds[count] stays in range.
                if (count == speedCount)
                {
                    count = 0;
                    //重置
                    yield return new WaitForSeconds(0.1f);
                    // Extra steps of 0.1 and then 0.2 in UV units, on top of the stage movement,
                    // before the stopTime pause.
                    uvTexture.uvRect = new Rect(uvTexture.uvRect.x - 0.1f, uvTexture.uvRect.y,
                        uvTexture.uvRect.width, uvTexture.uvRect.height);
                    yield return new WaitForSeconds(0.1f);
                    uvTexture.uvRect = new Rect(uvTexture.uvRect.x - 0.2f, uvTexture.uvRect.y,
                        uvTexture.uvRect.width, uvTexture.uvRect.height);
                    yield return new WaitForSeconds(stopTime);
                }

                float curTime = Time.time;
                // Speed is in UV units per second, scaled by deltaTime, so the distance per stage
                // does not depend on frame rate: speed 0.5 for a 2 second duration moves the rect
                // about 1.0.
                while (Time.time - curTime < duration)
                {
                    yield return 0;
                    float speed;
                    // Parsed with the invariant culture, so "0.5" reads the same under any system
                    // locale; an entry that cannot be parsed moves at 1 unit per second.
                    if (!float.TryParse(speeds[count], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out speed))
                    {
                        speed = 1f;
                    }
                    uvTexture.uvRect = new Rect(uvTexture.uvRect.x - speed*Time.deltaTime, uvTexture.uvRect.y,
                        uvTexture.uvRect.width, uvTexture.uvRect.height);
                }
                count ++;
                yield return new WaitForSeconds(interval);
            }
        }
        else
        {
            while (enabled)
            {
                if (count == speedCount)
                {
                    count = 0;
                    //重置
                    yield return new WaitForSeconds(0.1f);
                    // Same reset steps as the horizontal branch, applied to y, with a 0.2 second
                    // wait before the second step.
                    uvTexture.uvRect = new Rect(uvTexture.uvRect.x, uvTexture.uvRect.y - 0.1f,
                        uvTexture.uvRect.width, uvTexture.uvRect.height);
                    yield return new WaitForSeconds(0.2f);
                    uvTexture.uvRect = new Rect(uvTexture.uvRect.x, uvTexture.uvRect.y - 0.2f,
                        uvTexture.uvRect.width, uvTexture.uvRect.height);
                    yield return new WaitForSeconds(stopTime);
                }

                float curTime = Time.time;
                while (Time.time - curTime < duration)
                {
                    yield return 0;
                    float speed;
                    if (!float.TryParse(speeds[count], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out speed))
                    {
                        speed = 1f;
                    }
                    uvTexture.uvRect = new Rect(uvTexture.uvRect.x, uvTexture.uvRect.y - speed*Time.deltaTime,
                        uvTexture.uvRect.width, uvTexture.uvRect.height);
                }
                count ++;
                yield return new WaitForSeconds(interval);
            }
        }
    }

    public void OnDestroy()
    {
        instance = null;
        Reset();
    }

    /// <summary>
    /// Restores the full, unshifted rect and stops the scroll coroutine, so the next run starts
    /// from the origin.
    /// </summary>
    public void Reset()
    {
        uvTexture.uvRect = new Rect(0f, 0f, 1f, 1f);
        StopAllCoroutines();
    }

    public static void Play(bool play)
    {
        if (instance == null) return;
        // Read before the reset: activating an object that is already active does not call
        // OnEnable again, so in that case the scroll is restarted here by hand.
        bool wasRunning = instance.gameObject.activeInHierarchy && instance.enabled;
        instance.Reset();
        NGUITools.SetActive(instance.gameObject, play);
        if (play && wasRunning) instance.StartCoroutine(instance.UpdateUV());
    }
}
