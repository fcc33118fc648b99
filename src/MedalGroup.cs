/*
 * Loads one medal icon for each entry of the assigned dictionary, in the dictionary's enumeration
 * order, through the current window's AssetLoader. Each texture goes into the next UITexture slot.
 * Leftover slots are cleared, and disabling clears all of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MedalGroup: MonoBehaviour
{
    public UITexture[] medals;

    private Dictionary<int, int> mDedalData;

    public Dictionary<int, int> medalData
    {
        set
        {
            mDedalData = value;
        }
    }

    public IEnumerator Render()
    {
        int i = 0;
        foreach (var medal in mDedalData)
        {
            AssetLoader loader = WindowMgr.current.loader;
            string path = CsRankMgr.instance.getMedalIconPath(medal.Value);

            yield return loader.Load(path, true, true);
            Texture2D texture = AssetLoader.getResource<Texture2D>(path);
            medals[i++].mainTexture = texture;
            // Stops once every slot is filled; any further entries are ignored.
            if (i >= medals.Length)
                yield break;
        }
        for (var j = i; j < medals.Length; j++)
            medals[i++].mainTexture = null;
    }

    public void OnDisable()
    {
        for (int i = 0; i < medals.Length; ++i)
            medals[i].mainTexture = null;
    }
}
