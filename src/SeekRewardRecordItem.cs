/*
 * Fills one record row: Awake hides the mark, the star and every medal sprite, and RenderTask
 * loads the rank and head textures before it chooses a medal display from the count of seekmedal
 * entries.
 */
using System.Collections;
using UnityEngine;

public class SeekRewardRecordItem : BattleRecordListItem
{
    public UISprite medal1;
    public UISprite[] medal2;

    public override void Awake()
    {
        base.Awake();
        mark = null;
        star.gameObject.SetActive(false);
        medal1.gameObject.SetActive(false);
        for (int i = 0; i < medal2.Length; i++)
		{
            medal2[i].gameObject.SetActive(false);
		}
    }

    override protected IEnumerator RenderTask()
    {
        RenderCommon();

        // The row's own loader is preferred; without one, the current window's loader is used.
        var res = data.loader ?? WindowMgr.current.loader;
        var path = CsRankMgr.instance.getRankIconPath(data.rank);
        yield return res.Load(path, true, true);
        rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
        path = CsUserLogoMgr.instance.GetIconPath(data.head);
        yield return res.Load(path, true, true);
        head.mainTexture = AssetLoader.getResource<Texture2D>(path);
        // One medal shows medal1, whose sprite depends on whether its key is 0; two medals turn on
        // every medal2 sprite; any other count leaves them all hidden as Awake set them.
        switch (data.seekmedal.Count)
        {
            case 1:
                medal1.gameObject.SetActive(true);
                medal1.spriteName = data.seekmedal[0] == 0 ? "Icon_SeekMaster" : "Icon_HideMaster";
                break;
            case 2:
                for (int i = 0; i < medal2.Length; i++)
                {
                    medal2[i].gameObject.SetActive(true);
                }
                break;
        }
    }
}
