/*
 * Exposes the emotion config rows as a list, loaded once on first access to instance.
 */
using System.Collections.Generic;
using com.syvanex.data;

public class CsEmotionMgr
{
    public readonly List<com.syvanex.data.Emotion> emotions;

    private static CsEmotionMgr mInstance;

    private CsEmotionMgr()
    {
        var mgr = Config.getCfgData<EmotionMgr>();
        // The cast requires mgr.Emotion to be a List at runtime, or it throws
        // InvalidCastException.
        emotions = (List<com.syvanex.data.Emotion>)mgr.Emotion;
    }

    public static CsEmotionMgr instance
    {
        get
        {
            return mInstance ?? (mInstance = new CsEmotionMgr());
        }
    }
}
