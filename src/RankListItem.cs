/*
 * Renders one rank with its name and icon, marking the player's current rank and greying out the
 * ranks above it.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;

public class RankListItem : BaseListItem<Rank>
{

    public UILabel rankName;

    public UITexture icon;

    public GameObject currentLevel;

    public void OnDisable()
    {
        icon.mainTexture = null;
        // Hides the marker until the next render decides whether it should show.
        currentLevel.SetActive(false);
    }

    override protected IEnumerator RenderTask()
    {
        rankName.text = data.rankName;

        int rank = UserManager.userInfo.pro.rank;
        currentLevel.SetActive(rank == data.id);
        currentLevel.GetComponent<UISprite>().MakePixelPerfect();

        string path = CsRankMgr.instance.getRankIconPath(data.id);
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path, true);

        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        if (icon != null)
        {
            icon.mainTexture = texture;
            // Ranks up to the player's own show in white; e.g. at player rank 5, rank 6 and above
            // are greyed.
            icon.color = data.id <= rank ? Color.white : Color.gray;
        }
    }
}
