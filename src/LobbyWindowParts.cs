/*
 * Lobby widgets. HeadLine only holds two labels, LevelPreview shows a map's name, info and minimap
 * for a map id, and LobbyListMgr binds the list component to RoomItemData.
 */
using System.Collections;
using com.syvanex;
using UnityEngine;

public class HeadLine : MonoBehaviour
{
    public UILabel line;
    public UILabel rooms;
}

public class LevelPreview : MonoBehaviour
{
    public UILabel levelName;
    public UILabel levelInfo;
    public UITexture minimap;
    /// <summary>
    /// -1 means no map is shown. Clear resets to it, so the next SetMapId reloads even an id that
    /// was shown before.
    /// </summary>
    int mapid = -1;
    
	public void SetMapId(int id)
	{

        // Repeating the current id does nothing, and an unknown map blanks the fields. levelInfo
        // is optional, while levelName and minimap must be assigned.
        if (mapid != id)
        {
            mapid = id;
            com.syvanex.data.Map map = CsGameRuleMgr.instance.getMap(mapid);
            if (map != null)
            {
                if (levelInfo != null) levelInfo.text = map.info;
                levelName.text = map.name;
                StartCoroutine(RenderIcon());
            }
            else
            {
                levelName.text = string.Empty;
                minimap.mainTexture = null;
                if (levelInfo != null) levelInfo.text = string.Empty;
            }
        }
    }

    public void Clear()
    {
        mapid = -1;
        levelName.text = string.Empty;
        minimap.mainTexture = null;
        if (levelInfo != null) levelInfo.text = string.Empty;
        NGUITools.SetActive(minimap.gameObject, false);
    }

    public IEnumerator RenderIcon()
    {
        string path = CsGameRuleMgr.instance.GetIconPath(mapid);
        AssetLoader assetLoader = WindowMgr.current.loader;
        yield return assetLoader.Load( path, true, true );
        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        // The minimap, hidden by Clear, becomes visible only after its texture has loaded.
        NGUITools.SetActive(minimap.gameObject, true);
        minimap.mainTexture = texture;
    }

    public void OnDisable()
    {
        Clear();
    }
}

public class LobbyListMgr : ListComponent<RoomItemData>
{
}
