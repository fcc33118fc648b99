/*
 * Tracks shooting-range statistics in two sets: the lowercase static fields hold the current
 * session's counts, and the capitalized properties read and write the best saved run through
 * PlayerPrefs. Backup copies the whole session into storage only when its score beats the stored
 * score, then clears the session.
 */
using UnityEngine;
using com.syvanex.gclient;

public sealed class FireRange
{
    public static int Score
    {
        get { return PlayerPrefs.GetInt("Range_Score", 0); }
        set { PlayerPrefs.SetInt("Range_Score", value); }
    }

    public static int Breaks
    {
        get { return PlayerPrefs.GetInt("Range_Breaks", 0); }
        set { PlayerPrefs.SetInt("Range_Breaks", value); }
    }

    public static int Hits
    {
        get { return PlayerPrefs.GetInt("Range_Hits", 0); }
        set { PlayerPrefs.SetInt("Range_Hits", value); }
    }

    public static int Shoots
    {
        get { return PlayerPrefs.GetInt("Range_Shoots", 0); }
        set { PlayerPrefs.SetInt("Range_Shoots", value); }
    }


    public static int Crazes
    {
        get { return PlayerPrefs.GetInt("Range_Crazes", 0); }
        set { PlayerPrefs.SetInt("Range_Crazes", value); }
    }

    /// <summary>
    /// 当前分数
    /// </summary>
    public static int score;
    /// <summary>
    /// 打破得分
    /// </summary>
    public static int breaks;
    /// <summary>
    /// 击中数
    /// </summary>
    public static int hits;
    /// <summary>
    /// 发弹次数
    /// </summary>
    public static int shoots;
    /// <summary>
    /// 连击数
    /// </summary>
    public static int crazes;

    public static string HitRate(int tmpshots, int tmphits)
    {
        // Zero shots give 0 instead of dividing by zero, and the clamp caps more hits than shots
        // at 100%; for example, 3 hits from 4 shots gives 0.75, shown as "75%" after truncation.
        float rate = tmpshots > 0 ? (tmphits * 1f / tmpshots) : 0f;
        rate = Mathf.Clamp(rate, 0f, 1f);
        return string.Format("{0}%", (int)(rate * 100));
    }

    public static string hitRate
    {
        get { return HitRate(shoots, hits); }
    }

    public static void Reset()
    {
        crazes = 0;
        shoots = 0;
        hits = 0;
        breaks = 0;
        score = 0;
    }

    public static void Backup()
    {
        // An equal or lower score returns here without storing anything and without calling Reset,
        // so the session counts remain.
        if (score <= Score) { return; }

        Score = score;
        Breaks = breaks;
        Hits = hits;
        Shoots = shoots;
        Crazes = crazes;
        Reset();
    }

    public static int rewardFrom = -1, rewardTo = -1;
}
