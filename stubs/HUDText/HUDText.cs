// Stand-in for the HUDText plug-in: HUDText, floating text over a target; displays nothing, keeps each entry for its stay time so isVisible can be read back.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
    class Entry
    {
        public float until;
        public GameObject content;
    }

    readonly List<Entry> mList = new List<Entry>();

    /// <summary>Whether some entry is still within its stay time.</summary>
    public bool isVisible
    {
        get
        {
            Prune();
            return mList.Count != 0;
        }
    }

    /// <summary>Shows the text (any object's ToString) in the colour for stayDuration seconds; nothing is drawn.</summary>
    public void Add(object obj, Color c, float stayDuration)
    {
        mList.Add(new Entry { until = Time.time + stayDuration });
    }

    /// <summary>Shows the object (moved under this one) for stayDuration seconds, then destroys it.</summary>
    public void Add(GameObject content, float stayDuration)
    {
        if (content != null) content.transform.parent = transform;
        mList.Add(new Entry { until = Time.time + stayDuration, content = content });
    }

    void Update() { Prune(); }

    void Prune()
    {
        float now = Time.time;
        for (int i = mList.Count - 1; i >= 0; --i)
        {
            if (mList[i].until > now) continue;
            if (mList[i].content != null) Destroy(mList[i].content);
            mList.RemoveAt(i);
        }
    }
}
